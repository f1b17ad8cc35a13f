namespace CommonLib.Networking.FTP
{
    /// <summary>
    /// Both fields keep their defaults, NONE and null, because nothing in this class assigns them.
    /// </summary>
    class CFTPDirectoryEntry
    {
        private FTPDIRECTORYENTRYTYPE M_ENTRYTYPE = FTPDIRECTORYENTRYTYPE.NONE;
        private string m_sName = null;

        public CFTPDirectoryEntry()
        {
            
        }

        public FTPDIRECTORYENTRYTYPE EntryType
        {
            get { return M_ENTRYTYPE; }
        }

        public string Name
        {
            get { return m_sName; }
        }
    }
}
