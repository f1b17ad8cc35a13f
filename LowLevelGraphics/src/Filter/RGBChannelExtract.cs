/*
 * Sets the selected red, green or blue channels of every pixel to zero, in place, and leaves the
 * unselected channels as read. Execute walks the bitmap row by row and applies the three flags in
 * turn to each pixel.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace LowLevelGraphics.Filter
{
    public class RGBChannelExtract : BaseImageFilter
    {
        /// <summary>
        /// With the parameterless constructor only red is selected, so only red is cleared.
        /// </summary>
        protected bool m_bR = true;
        protected bool m_bG = false;
        protected bool m_bB = false;
        public RGBChannelExtract() { }
        public RGBChannelExtract(bool _r, bool _g, bool _b)
        {
            m_bR = _r;
            m_bG = _g;
            m_bB = _b;
        }
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap image = _bitmap;
            Color pixel = Color.Transparent;
            int row = 0;
            int column = 0;
            int height = image.Height;
            int width = _bitmap.Width;
            for (row = 0; row < height; row++)
            {
                for (column = 0; column < width; column++)
                {
                    pixel = image.GetPixel(column, row);
                    if (m_bR)
                    {
                        // Flagged channels are zeroed in sequence, e.g. (10, 20, 30) with red and
                        // blue selected becomes (0, 20, 0); the three-argument FromArgb also makes
                        // the pixel opaque.
                        pixel = Color.FromArgb(0, pixel.G, pixel.B);
                    }
                    if (m_bG)
                    {
                        pixel = Color.FromArgb(pixel.R, 0, pixel.B);
                    }
                    if (m_bB)
                    {
                        pixel = Color.FromArgb(pixel.R, pixel.G, 0);
                    }
                    image.SetPixel(column, row, pixel);
                }
            }
            return _bitmap;
        }
        public override object Clone()
        {
            return new RGBChannelExtract(this);
        }

        #region Copy Constructor
        internal RGBChannelExtract(RGBChannelExtract _rgbChannelExtract)
        {
            m_bR = _rgbChannelExtract.m_bR;
            m_bG = _rgbChannelExtract.m_bG;
            m_bB = _rgbChannelExtract.m_bB;
        }
        #endregion
    }
}
