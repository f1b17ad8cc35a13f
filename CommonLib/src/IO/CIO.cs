/*
 * File and folder helpers that work either on the local file system or through a CFTPClient,
 * chosen by FILETRANSFERTYPE. ClearDirectory and DeleteEmptyFolders work depth-first, handling
 * subfolders before removing them. CopyDirectory walks a local source tree, creating each
 * destination folder and then copying or uploading its files. Each call creates its own
 * CFTPClient, so the FTP current directory is not shared between calls or recursion levels.
 * IsEmpty judges a local file by its size or by its text.
 */
using System;
using System.IO;

using CommonLib.Networking.FTP;
using CommonLib.Logging;

namespace CommonLib.IO
{
    /// <summary>
    /// COPY selects local file system operations; FTP selects operations through CFTPClient.
    /// </summary>
    public enum FILETRANSFERTYPE
    {
        COPY = 0,
        FTP = 1
    }
    public enum FILETYPE
    {
        FILE = 0,
        DIRECTORY = 1,
        FOLDER = 2
    }

    public class CIO
    {
        public CIO() { }

        /// <summary>
        /// Moves the file into sDestDir under its own name. When a file of that name already exists
        /// there, nothing happens and no error is raised, and a failed move is only logged.
        /// </summary>
        public static void MoveFile(string sFileName, string sDestDir)
        {
            string sDestFileName = Path.GetFileName(sFileName);
            string sDestFile = sDestDir + Path.DirectorySeparatorChar + sDestFileName;

            if (!File.Exists(sDestFile))
            {
                try
                {
                    File.Move(sFileName, sDestFile);
                }
                catch (Exception exc)
                {
                    CDebugLog.WriteLine(exc);
                }
            }
        }

        /// <summary>
        /// Deletes everything inside path but keeps path itself. An error on a single file or
        /// folder is logged and the walk goes on with the next entry.
        /// </summary>
        public static void ClearDirectory(FILETRANSFERTYPE _transferType, string path)
        {
            CFTPClient client = new CFTPClient();
            switch (_transferType)
            {
                case FILETRANSFERTYPE.COPY:
                        string[] files = Directory.GetFiles(path);
                        foreach (string file in files)
                        {
                            try
                            {
                                // A read-only file is made writable first, because File.Delete
                                // throws on read-only files.
                                if ((File.GetAttributes(file) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                                {
                                    File.SetAttributes(file, FileAttributes.Normal);
                                }
                                File.Delete(file);
                            }
                            catch (Exception e)
                            {
                                System.Diagnostics.Debug.WriteLine(e.ToString());
                            }
                        }

                        string[] folders = Directory.GetDirectories(path);
                        foreach (string folder in folders)
                        {
                            CDebugLog.WriteLine("Leere Ordner " + folder);
                            // The subfolder is emptied first, because Directory.Delete without
                            // recursion fails on a folder that still has contents.
                            ClearDirectory(_transferType, folder);
                            try
                            {
                                Directory.Delete(folder);
                            }
                            catch (Exception e)
                            {
                                CDebugLog.WriteLine(e);
                            }
                        }
                        break;

                    // Works on the remote folder path, or on the client's current directory when path is empty.
                    case FILETRANSFERTYPE.FTP:
                        if (path.Length > 0) client.CurrentDirectory = path;
                        // The listing holds folders as well as files; the default branch below
                        // handles the folders.
                        CFTPDirectoryEntry[] entries = client.GetFiles("*");
                        foreach (CFTPDirectoryEntry entry in entries)
                        {
                            switch(entry.EntryType)
                            {
                                case FTPDIRECTORYENTRYTYPE.FILE:
                                    try
                                    {
                                        client.DeleteFile(entry.Name);
                                    }
                                    catch (Exception e)
                                    {
                                        CDebugLog.WriteLine(e);
                                    }
                                    break;
                                // Every entry type other than FILE, including DIRECTORY, FOLDER
                                // and UNDEFINED, is treated as a folder to empty and remove.
                                default:
                                    try
                                    {
                                        client.CurrentDirectory = entry.Name;
                                        CDebugLog.WriteLine("Leere Ordner " + client.CurrentDirectory);
                                        // The recursive call creates a new client, so it gets the
                                        // folder's full path.
                                        ClearDirectory(_transferType, client.CurrentDirectory);
                                        // Steps back to the parent so that RemoveDirectory
                                        // resolves entry.Name relative to it.
                                        client.CurrentDirectory = "..";
                                        client.RemoveDirectory(entry.Name);
                                    }
                                    catch (Exception e)
                                    {
                                        CDebugLog.WriteLine(e);
                                    }
                                    break;
                            }
                        }
                        break;
                }

        }

        /// <summary>
        /// Copies the local source tree into destination and overwrites existing local files.
        /// Source is always read from the local disk, even in FTP mode. Each level creates its
        /// folder first, then handles its files, then recurses into subfolders.
        /// </summary>
        public static void CopyDirectory(FILETRANSFERTYPE _transferType, string source, string destination)
        {
            CFTPClient client = new CFTPClient();
            CDebugLog.WriteLine("Erstelle Directory " + destination);
            if (_transferType == FILETRANSFERTYPE.COPY)
            {
                    if (!Directory.Exists(destination))
                {
                    Directory.CreateDirectory(destination);
                }
                }
                else
                {
                    // In FTP mode an empty destination creates no folder, and files go into the
                    // client's current directory.
                    if (destination.Length > 0)
                    {
                        client.MakeDirectory(destination);
                        client.CurrentDirectory = destination;
                }

            }

            string[] files = Directory.GetFiles(source);
            foreach (string file in files)
            {
                if (!ExcludeFileOrFolder(FILETYPE.FILE, file))
                {
                    CDebugLog.WriteLine("Kopiere Datei " + file);
                    if (_transferType == FILETRANSFERTYPE.COPY)
                {
                    // The substring keeps the leading separator, so "C:\a\b.txt" copied to "D:\x"
                    // gives "D:\x\b.txt".
                    string destinationFile = destination + file.Substring(file.LastIndexOf(Path.DirectorySeparatorChar));
                       // Overwrite is on, so an existing file of the same name at the destination
                       // is replaced.
                       File.Copy(file, destinationFile, true);
                }
                    else
                    {
                        // FTP uploads use only the file name, which resolves against the current
                        // directory set above, e.g. "C:\a\b.txt" is saved as "b.txt".
                        string fileName = file.Substring(file.LastIndexOf(Path.DirectorySeparatorChar) + 1);
                        client.SaveFile(fileName, File.Open(file,FileMode.Open));

                }
            }
            }

            string[] directories = Directory.GetDirectories(source);
            foreach (string subDirectory in directories)
            {
                string newSourceDirectory = subDirectory;
                // Keeps the leading separator again: subfolder "C:\a\sub" with destination "D:\x"
                // becomes "D:\x\sub".
                string newDestinationDirectory = destination + subDirectory.Substring(subDirectory.LastIndexOf(Path.DirectorySeparatorChar));
                CopyDirectory(_transferType, newSourceDirectory, newDestinationDirectory);
            }
            // Steps the client back to the parent once this folder's contents are handled,
            // matching the step into destination above.
            if (_transferType == FILETRANSFERTYPE.FTP && destination.Length > 0)
                client.CurrentDirectory = "..";
        }

        /// <summary>
        /// Removes empty subfolders below rootFolder and keeps rootFolder itself.
        /// </summary>
        public static void DeleteEmptyFolders(FILETRANSFERTYPE _transferType, string rootFolder)
        {
            CFTPClient client = new CFTPClient();
            switch (_transferType)
            {
                case FILETRANSFERTYPE.COPY:
                    // Children are handled before their parent, so a folder holding only empty
                    // folders goes too. For a\b\c with c empty, the recursion removes c, then b
                    // has no entries left and is removed.
                    string[] directories = Directory.GetDirectories(rootFolder);
                    foreach (string subDirectory in directories)
                    {
                        CDebugLog.WriteLine("Prüfe Ordner " + subDirectory);
                        DeleteEmptyFolders(_transferType, subDirectory);

                        DirectoryInfo di = new DirectoryInfo(subDirectory);
                        if (di.GetFiles().Length == 0 && di.GetDirectories().Length == 0)
                        {
                            di = null;
                            Directory.Delete(subDirectory);
                        }
                    }
                    break;

                case FILETRANSFERTYPE.FTP:
                    // This branch does not recurse. Each FOLDER entry is entered and left only for
                    // the log line, then its removal is tried and any failure is logged. Unlike
                    // ClearDirectory, entries typed DIRECTORY are not considered.
                    if (rootFolder.Length > 0) client.CurrentDirectory = rootFolder;
                    CFTPDirectoryEntry[] entries = client.GetFiles("*");
                    foreach (CFTPDirectoryEntry entry in entries)
                    {
                        if (entry.EntryType == FTPDIRECTORYENTRYTYPE.FOLDER)
                        {
                            client.CurrentDirectory = entry.Name;
                            CDebugLog.WriteLine("Prüfe Ordner " + client.CurrentDirectory);
                            client.CurrentDirectory = "..";
                            try
                            {
                                client.RemoveDirectory(entry.Name);
                            }
                            catch (Exception e)
                            {
                                CDebugLog.WriteLine(e);
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns false for every input, so CopyDirectory copies every file it finds.
        /// </summary>
        private static bool ExcludeFileOrFolder(FILETYPE fileType, string file)
        {
            return false;
        }

        /// <summary>
        /// Treats a missing file as empty, and otherwise only a zero-length file.
        /// </summary>
        public static bool IsEmpty(string _sFile)
        {
            return IsEmpty(_sFile, false);
        }

        /// <summary>
        /// Returns true for a missing file. Otherwise, without whitespace mode only the byte length
        /// decides. With whitespace mode the whole file is read as text, and it counts as empty
        /// when every character is whitespace: "  \n" counts as empty, " a" does not.
        /// </summary>
        public static bool IsEmpty(string _sFile, bool _bIncludeWhitespaces)
        {
            bool bContainsWS = true;
            if (File.Exists(_sFile))
            {
                FileInfo fi = new FileInfo(_sFile);
                long nLen = fi.Length;

                // In whitespace mode a file that holds only whitespace, or nothing, counts as
                // empty.
                if (_bIncludeWhitespaces)
                {
                    using (StreamReader sr = new StreamReader(_sFile))
                    {
                        string buffer = sr.ReadToEnd();

                        foreach (char c in buffer)
                        {
                            if (!Char.IsWhiteSpace(c))
                                bContainsWS = false;
                        }
                    }
                }
                else
                {
                    //nur 0-Byte-Dateien !
                    return nLen == 0;
                }
                // Only reached in whitespace mode, so the result equals bContainsWS.
                if (bContainsWS && _bIncludeWhitespaces)
                    return true;
                else
                    return false;
            }
            else
                return true;
        }

    }
}
