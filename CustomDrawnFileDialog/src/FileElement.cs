/*
 * Models one directory entry for the dialog. CFile and CDirectory differ only in IsDirectory, and
 * both keep a display name, the FileInfo built from the full path, an image list index and an
 * optional icon. ImageIndex stays -1 until a caller assigns one, and FullName reads the path from
 * the FileInfo.
 */
namespace CustomDrawnFileDialog
{
    using System.IO;
    using System.Drawing;

    internal class CFile : FileElement
    {
        public CFile(string sName, FileInfo fileInfo)
            : base(sName, fileInfo)
        {
            ;
        }
    }

    internal class CDirectory : FileElement
    {
        /// <summary>
        /// FileSystem.Read passes a FileInfo for directories too, so FullName works for both kinds.
        /// </summary>
        public CDirectory(string sName, FileInfo fileInfo)
            : base(sName, fileInfo)
        {
            ;
        }

        public override bool IsDirectory
        {
            get
            {
                return true;
            }
        }
    }

    internal abstract class FileElement
    {
        private Icon m_Icon = null;
        private FileInfo m_FileInfo = null;
        private string m_sName = "";
        private int m_nImageIndex = -1;
        
        public FileElement(string sName, FileInfo fileInfo)
        {
            m_sName = sName;
            m_FileInfo = fileInfo;
        }

        public FileInfo FileInfo 
        {
		    get { return m_FileInfo;}
            set { m_FileInfo = value; }
	    }

        public string FileName 
        {
		    get { return m_sName;}
            set { m_sName = value; }
	    }

        public virtual bool IsDirectory
        {
            get
            {
                return false;
            }
        }

        public string FullName
        {
            get { return FileInfo.FullName; }
        }

        public int ImageIndex
        {
            get { return m_nImageIndex; }
            set { m_nImageIndex = value; }
        }

        public Icon Icon
        {
            get { return m_Icon; }
            set { m_Icon = value; }
        }

        public override string ToString()
        {
            return m_sName;
        }
    }
}
