/*
 * Supplies the dialog's file-system data. PathNavigator holds static shortcuts to well-known
 * folders, a last directory shared by the whole process, and a parent-directory helper. FileSystem
 * lists a directory's files and subdirectories as FileElement objects. FileSystem.Read reuses one
 * list per instance, so each call clears the list returned by the call before it.
 */
namespace System.IO
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;

    using System.Runtime.InteropServices;   // Marshal
    using CustomDrawnFileDialog;


    internal class PathNavigator
    {
        #region MemberVariables
        /// <summary>
        /// Only SetLastDirectory changes this value, and every caller in the process sees the same
        /// value.
        /// </summary>
        private static string sStaticLastDirectory = string.Empty;
        #endregion
 
        #region Properties
        public static string LastDirectory 
        {
            get { return sStaticLastDirectory; }
        }

        internal static void SetLastDirectory(string _sLastDirectory)
        {
            sStaticLastDirectory = _sLastDirectory;
        }

        /// <summary>
        /// Drops the last separator-separated part, e.g. "C:\a\b" gives "C:\a"; a trailing
        /// separator only drops the empty last part, so "C:\a\" gives "C:\a".
        /// </summary>
        public static string GetPreviousLevelDirectory(string sDir)
        {
            string sRet = sDir;
            string [] sPart = sRet.Split(new char [] {Path.DirectorySeparatorChar});
            // A path without any separator gives an empty result: "C:" splits into one part, and
            // joining zero parts gives "". A root such as "C:\" gives "C:".
            string sRes = string.Join(Path.DirectorySeparatorChar.ToString(),sPart,0,sPart.GetLength(0)-1);
            
            return sRes;
        }
        #endregion

        #region Properties
        public static string Desktop 
        {
            get { return Environment.GetFolderPath(Environment.SpecialFolder.Desktop); }
        }

        public static string MyDocuments
        {
            get { return Environment.GetFolderPath(Environment.SpecialFolder.Personal); }
        }

        public static string MyComputer
        {
            get { return Environment.GetFolderPath(Environment.SpecialFolder.MyComputer); }
        }

        public static string Recent
        {
            get { return Environment.GetFolderPath(Environment.SpecialFolder.Recent); }
        }

        public static string CommonDocuments
        {
            get { return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData); }
        }

        public static string Network
        {
            get { return ""; }
        }

        #endregion
    }
}

namespace CustomDrawnFileDialog
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;

    internal class FileSystem
    {
        private List<FileElement> m_aFileElement = new List<FileElement>();

        public FileSystem()
        {
            ;
        }

        public List<FileElement> Read(string sDir)
        {
            // This list is the instance's field and is handed out directly, so a caller holding an
            // earlier result sees it emptied and refilled here.
            m_aFileElement.Clear();
            if (string.IsNullOrEmpty(sDir))
            {
                // An empty or null directory falls back to the root of the current drive.
                sDir = Path.GetPathRoot(Environment.CurrentDirectory);
            }

            string[] saFiles = null;
            try
            {
                saFiles = Directory.GetFiles(sDir);
            }
            catch (Exception e)
            {
                // If listing the files fails, the message is shown in a message box and the empty
                // list is returned instead of an exception.
                MessageBox.Show(e.Message, "Datenträger einlegen");
                return m_aFileElement;
            }

            // Files come first in the list and directories after them, each group in the order the
            // system returns it.
            for (int i = 0; i < saFiles.GetLength(0); i++)
            {
                m_aFileElement.Add(new CFile(Path.GetFileName(saFiles[i]), new FileInfo(saFiles[i])));
            }

            // Errors from this listing are not caught here and reach the caller.
            string[] saDirectories = Directory.GetDirectories(sDir);
            for (int i = 0; i < saDirectories.GetLength(0); i++)
            {
                // Directories are wrapped in FileInfo too, so that FullName gives their path.
                m_aFileElement.Add(new CDirectory(Path.GetFileName(saDirectories[i]), new FileInfo(saDirectories[i])));
            }

            return m_aFileElement;
        }

        public string[] GetDrives()
        {
            // Returns the root string of each logical drive, for example "C:\".
            return Directory.GetLogicalDrives();
        }
    }
}
