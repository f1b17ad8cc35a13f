/*
 * Holds the display text, a file path and an image for one combo box entry. ToString returns the
 * text, which is what a ComboBox shows for an item that is not a string.
 */
namespace CustomDrawnFileDialog
{
    using System.Drawing;
    internal class CComboBoxItem
    {
        private string m_sText = "";
        private string m_sFilePath = "";
        private Image m_Image = null;
        
        public CComboBoxItem(string sText, string sFilePath, Image image)
        {
            m_sText = sText;
            m_Image = image;
            m_sFilePath = sFilePath;
        }

        public override string ToString()
        {
            return m_sText;                
        }

        public string FilePath
        {
            get { return m_sFilePath; }
            set { m_sFilePath = value; }
        }

        public string Text
        {
            get { return m_sText; }
            set { m_sText = value; }
        }

    }
}
