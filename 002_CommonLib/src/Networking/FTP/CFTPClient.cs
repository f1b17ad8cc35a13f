using System.IO;


namespace CommonLib.Networking.FTP
{
    class CFTPClient : CNativeFTPClient
    {
        public CFTPClient()
            : base()
        {
        }

        /// <summary>
        /// Forwards to CreateDirectory and returns its result.
        /// </summary>
        public bool MakeDirectory(string _sDirName)
        {
            return this.CreateDirectory(_sDirName);
        }

        /// <summary>
        /// Another name for RemotePath; setting either changes both.
        /// </summary>
        public string CurrentDirectory
        {
            set
            {
                this.RemotePath = value;
            }
            get
            {
                return this.RemotePath;
            }
        }
        /// <summary>
        /// The overrides pass straight to the base, so behaviour matches CNativeFTPClient.
        /// </summary>
        public override bool DeleteFile(string _sFile)
        {
            return base.DeleteFile(_sFile);
        }

        public CFTPDirectoryEntry[] GetFiles(string _sFile)
        {
            return null;
        }


        public override bool RemoveDirectory(string _sDir)
        {
            return base.RemoveDirectory(_sDir);
        }

        public void SaveFile(string _sFileName, FileStream _fileStream)
        {
            UploadFile(_sFileName);
        }
    }
}
