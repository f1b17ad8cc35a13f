using System.Drawing;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Contrast mask: every value is pushed away from its mask value, v' = 2v - mask, clamped to
    /// 0..255. The mask is the 3x3 mean around the pixel, or in GlobalContrastMode the mean of the
    /// whole image. In GrayMode the grey value is used and written to all three channels.
    /// </summary>
    public class ContrastMask : BaseImageFilter
    {
        #region members
        protected bool m_bGrayMode = false;
        protected bool m_bGlobalContrastMode = false;
        #endregion

        #region construction
        public ContrastMask()
        {
        }

        internal ContrastMask(ContrastMask _contrastMask)
        {
            m_bGrayMode = _contrastMask.m_bGrayMode;
            m_bGlobalContrastMode = _contrastMask.m_bGlobalContrastMode;
        }
        #endregion

        #region properties
        public bool GrayMode
        {
            get { return m_bGrayMode; }
            set { m_bGrayMode = value; }
        }

        public bool GlobalContrastMode
        {
            get { return m_bGlobalContrastMode; }
            set { m_bGlobalContrastMode = value; }
        }
        #endregion

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap mask = (UnsafeBitmap)_bitmap.Clone();
            if (m_bGlobalContrastMode)
            {
                mask.Clear(ColorFunctions.GetAverageColor(mask));
            }
            else
            {
                new MeanFilter().Execute(mask);
            }

            int nWidth = _bitmap.Width;
            int nHeight = _bitmap.Height;
            for (int y = 0; y < nHeight; y++)
            {
                for (int x = 0; x < nWidth; x++)
                {
                    Color color = _bitmap.GetPixel(x, y);
                    Color colorMask = mask.GetPixel(x, y);
                    if (m_bGrayMode)
                    {
                        _bitmap.SetGrayPixel(x, y, ImageMath.Clamp(2 * ColorFunctions.Gray(color) - ColorFunctions.Gray(colorMask), 0, 255));
                    }
                    else
                    {
                        _bitmap.SetPixel(x, y, Color.FromArgb(
                            ImageMath.Clamp(2 * color.R - colorMask.R, 0, 255),
                            ImageMath.Clamp(2 * color.G - colorMask.G, 0, 255),
                            ImageMath.Clamp(2 * color.B - colorMask.B, 0, 255)));
                    }
                }
            }
            mask.Dispose();
            return _bitmap;
        }

        public override object Clone()
        {
            return new ContrastMask(this);
        }
    }
}
