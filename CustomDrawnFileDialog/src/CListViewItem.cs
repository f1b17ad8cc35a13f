/*
 * Wraps a FileElement as a ListView row. The row shows the element's file name, uses its
 * ImageIndex in the list view's image list, and shows the full path as its tooltip.
 */
namespace CustomDrawnFileDialog
{
    using System.Windows.Forms;

    internal class CListViewItem : ListViewItem
    {
        private FileElement m_FileElement = null;
        private string m_sFullQualifiedFilePath = string.Empty;
        
        public CListViewItem(FileElement fileElement)
        {
            m_FileElement = fileElement;
            ImageIndex = m_FileElement.ImageIndex;
            Text = m_FileElement.FileName;
            // The full path is copied once here, so a later change to FileElement updates neither
            // FullQualifiedFilePath nor the tooltip.
            m_sFullQualifiedFilePath = ToolTipText = fileElement.FullName;
        }

        public string FullQualifiedFilePath
        {
            get { return m_sFullQualifiedFilePath;}
        }

        public FileElement FileElement
        {
            get { return m_FileElement; }
            set { m_FileElement = value; }
        }

        public override string ToString()
        {
            return m_FileElement.FileName;
        }
    }
}
