namespace CommonLib.Networking.FTP
{
    /// <summary>
    /// One entry of a folder listing; the parameterless constructor leaves NONE and null.
    /// </summary>
    class CFTPDirectoryEntry
    {
        private FTPDIRECTORYENTRYTYPE M_ENTRYTYPE = FTPDIRECTORYENTRYTYPE.NONE;
        private string m_sName = null;

        public CFTPDirectoryEntry()
        {
            
        }

        public CFTPDirectoryEntry(string _sName, FTPDIRECTORYENTRYTYPE _entryType)
        {
            m_sName = _sName;
            M_ENTRYTYPE = _entryType;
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
