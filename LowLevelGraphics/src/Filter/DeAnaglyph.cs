using System.Drawing;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Splits a red/cyan anaglyph into its two views: the left view is the red channel, the
    /// right view the mean of green and blue, each as a gray picture. Execute leaves the anaglyph
    /// as it is and returns it; the views are in BitmapLeft and BitmapRight.
    /// </summary>
    public class DeAnaglyph : BaseImageFilter
    {
        #region Fields
        protected UnsafeBitmap m_BitmapLeft = null;
        protected UnsafeBitmap m_BitmapRight = null;
        #endregion

        #region Constructors
        public DeAnaglyph()
        {
        }

        internal DeAnaglyph(DeAnaglyph _deAnaglyph)
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// The left (red) view of the last Execute; null before.
        /// </summary>
        public UnsafeBitmap BitmapLeft
        {
            get { return m_BitmapLeft; }
        }

        /// <summary>
        /// The right (cyan) view of the last Execute; null before.
        /// </summary>
        public UnsafeBitmap BitmapRight
        {
            get { return m_BitmapRight; }
        }
        #endregion

        #region Methods
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            int nWidth = _bitmap.Width;
            int nHeight = _bitmap.Height;
            m_BitmapLeft = new Bitmap(nWidth, nHeight);
            m_BitmapRight = new Bitmap(nWidth, nHeight);
            Color color = Color.Transparent;
            int nRight = 0;

            for (int y = 0; y < nHeight; y++)
            {
                for (int x = 0; x < nWidth; x++)
                {
                    color = _bitmap.GetPixel(x, y);
                    nRight = (color.G + color.B) / 2;
                    m_BitmapLeft.SetPixel(x, y, Color.FromArgb(color.R, color.R, color.R));
                    m_BitmapRight.SetPixel(x, y, Color.FromArgb(nRight, nRight, nRight));
                }
            }
            return _bitmap;
        }

        public override object Clone()
        {
            return new DeAnaglyph(this);
        }
        #endregion
    }
}
