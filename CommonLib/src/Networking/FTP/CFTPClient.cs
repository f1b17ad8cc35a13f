/*
 * Extends the native FTP client with thin wrappers: creating directories, getting and setting the
 * current directory through RemotePath, delete and remove pass-throughs, wildcard file listing and
 * upload from a stream. GetFiles parses the server's detailed listing line by line into typed
 * directory entries.
 */
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;


namespace CommonLib.Networking.FTP
{
    class CFTPClient : CNativeFTPClient
    {
        public CFTPClient()
            : base()
        {
        }

        public bool MakeDirectory(string _sDirName)
        {
            return this.CreateDirectory(_sDirName);
        }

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
        public override bool DeleteFile(string _sFile)
        {
            return base.DeleteFile(_sFile);
        }

        /// <summary>
        /// Lists the entries of the current directory whose names match the mask ("*", "?").
        /// </summary>
        public CFTPDirectoryEntry[] GetFiles(string _sFile)
        {
            // The mask is escaped first, then the escaped * and ? become .* and . respectively.
            // For example, "*.txt" becomes ^.*\.txt$, which matches whole names only.
            Regex regexMask = new Regex("^" + Regex.Escape(_sFile).Replace(@"\*", ".*").Replace(@"\?", ".") + "$");
            List<CFTPDirectoryEntry> aEntry = new List<CFTPDirectoryEntry>();
            foreach (string sLine in ListDirectoryDetails())
            {
                // Unix listing: "drwxr-xr-x 1 owner group size month day time name"
                Match match = Regex.Match(sLine, @"^(\S)\S*(\s+\S+){7}\s+(.+)$");
                string sName = match.Groups[3].Value;
                // This skips lines that do not fit the pattern, the . and .. entries, and names
                // that do not match the mask.
                if (!match.Success || sName == "." || sName == ".." || !regexMask.IsMatch(sName)) continue;
                // A leading d marks a folder; any other first character, links included, is
                // treated as a file.
                aEntry.Add(new CFTPDirectoryEntry(sName, match.Groups[1].Value == "d" ? FTPDIRECTORYENTRYTYPE.FOLDER : FTPDIRECTORYENTRYTYPE.FILE));
            }
            return aEntry.ToArray();
        }


        public override bool RemoveDirectory(string _sDir)
        {
            return base.RemoveDirectory(_sDir);
        }

        public void SaveFile(string _sFileName, FileStream _fileStream)
        {
            UploadFile(_sFileName, _fileStream);
            // The stream is closed after the upload, so the caller must not use it afterwards.
            _fileStream.Close();
        }
    }
}
