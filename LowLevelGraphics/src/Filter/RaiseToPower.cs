/*
 * Applies a power law to the low byte (blue) of every pixel and writes the scaled, offset and
 * clamped result back as opaque grey, in place. Execute passes the exponent and the inherited
 * Scale and Offset to ApplyRaise and returns the same bitmap.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using LowLevelGraphics.ColorSpaces;
using LowLevelGraphics;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Summary description for RaiseToPower.
    /// </summary>
    public class RaiseToPower : BaseImageFilter
    {
        #region Instance Members
        /// <summary>
        /// Exponent applied to each pixel value
        /// </summary>
        protected double m_dExponent = 1.0d;
        #endregion
        #region Constructors and Destructors
        /// <summary>
        /// Initializes a new instance of the <see cref="LowLevelGraphics.Filter.RaiseToPower"/> class.
        /// </summary>
        public RaiseToPower() { }
        /// <summary>
        /// Scale and Offset are inherited properties; the parameterless constructor leaves them
        /// at their inherited values.
        /// </summary>
        public RaiseToPower(double _dExponent, float _fScaleVal, float _fOffsetVal)
        {
            m_dExponent = _dExponent;
            Scale = _fScaleVal;
            Offset = _fOffsetVal;
        }
        #endregion
        #region Properties
        /// <summary>
        /// With exponent 2, scale 1 and offset 0, a value of 15 becomes 225, while 16 gives 256 and
        /// is clamped to 255.
        /// </summary>
        public double Exponent
        {
            get
            {
                return m_dExponent;
            }
            set
            {
                m_dExponent = value;
            }
        }
        #endregion
        #region Standard
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            ApplyRaise(_bitmap, m_dExponent, Scale, Offset);
            return _bitmap;
        }
        private void ApplyRaise(UnsafeBitmap _bitmap, double expo, float scaleval, float offsetval)
        {
            int color_val;

            int temp;
            UnsafeBitmap raise_img = _bitmap;
            int height = raise_img.Height;
            int width = raise_img.Width;

            for (int i = 0; i < height; i++)
            {
                for (int j = 0; j < width; j++)
                {
                    Color c = raise_img.GetPixel(j, i);
                    int tmp_val = c.ToArgb();
                    color_val = (tmp_val & 0xff);
                    // The power is truncated to an integer before scaling, so exponent 0.5 turns
                    // 10 into 3, not 3.16.
                    temp = (int)Math.Pow((double)color_val, expo);
                    // Example: value 16, exponent 0.5, scale 2 and offset 10 give 4 * 2 + 10 = 18,
                    // which is then clamped to 0..255.
                    temp = (int)((temp) * scaleval + offsetval);
                    if (temp > 255) temp = 255;
                    if (temp < 0) temp = 0;
                    // The same value fills red, green and blue under full alpha, so colour
                    // information is dropped.
                    int tc = unchecked((int)0xff000000) | (temp << 16) | (temp << 8) | temp;
                    raise_img.SetPixel(j, i, Color.FromArgb(tc));
                }
            }
            raise_img.Dispose();
        }
        public override object Clone()
        {
            return new RaiseToPower(this);
        }
        #endregion

        #region Copy Constructor
        internal RaiseToPower(RaiseToPower _raiseToPower)
        {
            m_dExponent = _raiseToPower.m_dExponent;
        }
        #endregion
    }
}
