/*
 * Computes a Roberts cross gradient from the blue byte of each pixel and writes it back as opaque
 * grey, in place. Execute passes the scale and offset to ApplyRoberts, which visits every pixel
 * except the outer one-pixel frame, leaving that frame unchanged.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using LowLevelGraphics.ColorSpaces;
using LowLevelGraphics;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Summary description for RobertsCross.
    /// </summary>
    public class RobertsCross : BaseImageFilter
    {
        #region Constructors and Destructors
        /// <summary>
        /// Initializes a new instance of the <see cref="RobertsCross"/> class.
        /// </summary>
        public RobertsCross() : this(1d, 0f) { }
        private float m_fOffsetval = 0.0f;
        private double m_dRobscale = 1.0d;
        public RobertsCross(double _dRobscale, float _fOffsetval)
        {
            m_dRobscale = _dRobscale;
            m_fOffsetval = _fOffsetval;
        }
        #region Copy Constructor
        internal RobertsCross(RobertsCross _robertsCross)
        {
            m_dRobscale = _robertsCross.m_dRobscale;
            m_fOffsetval = _robertsCross.m_fOffsetval;
        }
        #endregion
        #endregion
        #region Standard

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            ApplyRoberts(_bitmap, m_dRobscale, m_fOffsetval);
            return _bitmap;
        }
        private void ApplyRoberts(UnsafeBitmap _bitmap, double robscale, float offsetval)
        {
            int ua, a, b, c, d;
            UnsafeBitmap img = _bitmap;
            int height = img.Height;
            int width = img.Width;
            int i = 0; int j = 0;
            // Only right and lower neighbours are read, and rows run top-down and left to right,
            // so a pixel is overwritten only after every window that reads it has been computed;
            // this lets the update work in place.
            for (i = 1; i < height - 1; i++)
            {
                for (j = 1; j < width - 1; j++)
                {
                    a = img.GetPixel(j, i).ToArgb() & 0xff;
                    b = img.GetPixel(j + 1, i).ToArgb() & 0xff;
                    c = img.GetPixel(j, i + 1).ToArgb() & 0xff;
                    d = img.GetPixel(j + 1, i + 1).ToArgb() & 0xff;
                    // Example: a 100, b 80, c 50 and d 40 give |a-d| 60 plus |b-c| 30, so 90 at
                    // scale 1 and offset 0; results above 255 are capped.
                    ua = a - d;
                    if (ua < 0) ua = -ua;
                    int va = b - c;
                    if (va < 0) va = -va;
                    short newa = (short)((double)(robscale * (ua + va)));
                    newa = (short)(newa + offsetval);
                    if (newa > 255)
                        newa = 255;
                    img.SetPixel(j, i, Color.FromArgb(unchecked((int)0xff000000) | ((newa << 16) | (newa << 8) | newa)));

                }
            }
            img.Dispose();
        }
        public override object Clone()
        {
            return new RobertsCross(this);
        }
        #endregion
    }
}
