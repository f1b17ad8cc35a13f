using System.Drawing;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Changes the contrast in place: every channel is moved away from (or, for a negative
    /// amount, towards) the middle grey 127.5 by the factor ((100 + amount) / 100)², and clamped
    /// to 0..255. An amount of 0 leaves the image as it is.
    /// </summary>
    public class Contrast : BaseImageFilter
    {
        #region construction
        public Contrast() : this((sbyte)10) { }
        protected sbyte m_nContrast = 10;
        public Contrast(sbyte _nContrast)
        {
            m_nContrast = _nContrast;
        }
        internal Contrast(Contrast _contrast)
        {
            m_nContrast = _contrast.m_nContrast;
        }
        #endregion

        #region properties
        public sbyte Amount
        {
            get { return m_nContrast; }
            set { m_nContrast = value; }
        }
        #endregion

        #region execute
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            double dContrast = (100.0 + m_nContrast) / 100.0;
            dContrast *= dContrast;

            int nWidth = _bitmap.Width;
            int nHeight = _bitmap.Height;
            for (int y = 0; y < nHeight; y++)
            {
                for (int x = 0; x < nWidth; x++)
                {
                    Color color = _bitmap.GetPixel(x, y);
                    _bitmap.SetPixel(x, y, Color.FromArgb(color.A,
                        Stretch(color.R, dContrast), Stretch(color.G, dContrast), Stretch(color.B, dContrast)));
                }
            }
            return _bitmap;
        }

        private static int Stretch(int _nValue, double _dContrast)
        {
            return ImageMath.Clamp((int)(((_nValue / 255.0 - 0.5) * _dContrast + 0.5) * 255.0), 0, 255);
        }
        #endregion

        public override object Clone()
        {
            return new Contrast(this);
        }
    }
}
