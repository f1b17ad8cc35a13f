/*
 * Renders a text file as an image. The whole file is read as one string and drawn in black from
 * the top-left corner onto a white 1024x768 bitmap, which is then wrapped in an UnsafeBitmap.
 */
using System.Drawing;
using System.IO;

namespace LowLevelGraphics.ImageFormats
{
    public class Txt : AbstractImageFormat, IImageFormat
    {
        #region Fields

        /// <summary>
        /// Static, so setting Font on any instance changes the font Create uses for every later
        /// render.
        /// </summary>
        private static Font m_Font = new Font("Arial", 10);
        #endregion
        #region Properties

        public Font Font
        {
            get { return m_Font; }
            set { m_Font = value; }
        }

        public override string Extension
        {
            get { return "txt"; }
        }
        #endregion
        #region Methods

        public static UnsafeBitmap Create(string _sFileName)
        {
            string sText = File.ReadAllText(_sFileName);
            // The canvas size is fixed, so text running past the right or bottom edge does not
            // appear in the result.
            Bitmap bmp = new Bitmap(1024, 768);
            Graphics graphics = Graphics.FromImage(bmp);
            graphics.FillRectangle(Brushes.White, new Rectangle(0, 0, 1024, 768));
            graphics.DrawString(sText, m_Font, Brushes.Black, new PointF(0, 0));

            return new UnsafeBitmap(bmp);
        }

        /// <summary>
        /// Writes nothing and always returns false.
        /// </summary>
        public override bool Save(string _sFileName)
        {
            return false;
        }
        #endregion
    }
}
