using System.Drawing;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Combines a left and a right view into one red/cyan anaglyph. The mode decides how the
    /// channels of the two views are mixed (http://en.wikipedia.org/wiki/Anaglyph_image):
    /// True: R = gray(left), G = 0, B = gray(right);
    /// Gray: R = gray(left), G = B = gray(right);
    /// Color: R = left.R, G = right.G, B = right.B;
    /// HalfColor: R = gray(left), G = right.G, B = right.B;
    /// Optimized: R = 0.7 left.G + 0.3 left.B, G = right.G, B = right.B;
    /// None: a copy of the left view.
    /// </summary>
    public class Anaglyph : BaseImageFilter, ITwoSourceFilter
    {
        #region Fields
        protected AnaglyphMode m_Mode = AnaglyphMode.Color;
        #endregion

        #region Constructors
        public Anaglyph()
        {
        }

        internal Anaglyph(Anaglyph _anaglyph)
        {
            m_Mode = _anaglyph.m_Mode;
        }
        #endregion

        #region Properties
        public AnaglyphMode Mode
        {
            get { return m_Mode; }
            set { m_Mode = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Builds the anaglyph of two views of the same size (the size of the left view is used).
        /// </summary>
        /// <param name="_bitmapLeft">The view for the left (red) eye.</param>
        /// <param name="_bitmapRight">The view for the right (cyan) eye.</param>
        /// <returns>a new UnsafeBitmap with the anaglyph</returns>
        public UnsafeBitmap Process(UnsafeBitmap _bitmapLeft, UnsafeBitmap _bitmapRight)
        {
            int nWidth = _bitmapLeft.Width;
            int nHeight = _bitmapLeft.Height;
            UnsafeBitmap bitmapResult = new Bitmap(nWidth, nHeight);
            Color colorLeft = Color.Transparent;
            Color colorRight = Color.Transparent;

            for (int y = 0; y < nHeight; y++)
            {
                for (int x = 0; x < nWidth; x++)
                {
                    colorLeft = _bitmapLeft.GetPixel(x, y);
                    colorRight = _bitmapRight.GetPixel(x, y);
                    bitmapResult.SetPixel(x, y, Combine(colorLeft, colorRight));
                }
            }
            return bitmapResult;
        }

        /// <summary>
        /// The colour of one anaglyph pixel from the left and the right colour.
        /// </summary>
        protected Color Combine(Color _colorLeft, Color _colorRight)
        {
            switch (m_Mode)
            {
                case AnaglyphMode.True:
                    return Color.FromArgb(Gray(_colorLeft), 0, Gray(_colorRight));
                case AnaglyphMode.Gray:
                    return Color.FromArgb(Gray(_colorLeft), Gray(_colorRight), Gray(_colorRight));
                case AnaglyphMode.HalfColor:
                    return Color.FromArgb(Gray(_colorLeft), _colorRight.G, _colorRight.B);
                case AnaglyphMode.Optimized:
                    return Color.FromArgb((int)(0.7 * _colorLeft.G + 0.3 * _colorLeft.B), _colorRight.G, _colorRight.B);
                case AnaglyphMode.Color:
                    return Color.FromArgb(_colorLeft.R, _colorRight.G, _colorRight.B);
                default:
                    return _colorLeft;
            }
        }

        /// <summary>
        /// Luminance 0.299 R + 0.587 G + 0.114 B.
        /// </summary>
        protected static int Gray(Color _color)
        {
            return (int)(0.299 * _color.R + 0.587 * _color.G + 0.114 * _color.B);
        }

        public override object Clone()
        {
            return new Anaglyph(this);
        }
        #endregion
    }
}
