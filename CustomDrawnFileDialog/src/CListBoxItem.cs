/*
 * Holds the text, file path and image of one entry in the owner-drawn CustomListBox, which reads
 * Text and Image to measure and draw that entry.
 */
namespace CustomDrawnFileDialog
{
    using System.Drawing;
    internal class CListBoxItem
    {
        private string m_sText = "";
        private Image m_Image = null;
        private string m_sFilePath = "";

        public CListBoxItem(string sText, string sFilePath, Image image)
        {
            m_sText = sText;
            m_Image = image;
            if (m_Image != null)
            {
                // A non-null image is copied into a 32x32 Bitmap, so CustomListBox measures every
                // such item as 72 pixels high (32 + 40). Values passed to the Image setter are
                // stored unscaled.
                m_Image = new Bitmap(image, new Size(32, 32));
            }
            FilePath = sFilePath;
        }

        public string FilePath
        {
            get { return m_sFilePath; }
            set { m_sFilePath = value; }
        }

        public Image Image
        {
            get { return m_Image; }
            set { m_Image = value; }
        }

        public string Text
        {
            get { return m_sText; }
            set { m_sText = value; }
        }
     
        public override string ToString()
        {
            return m_sText;
        }
    }



}
