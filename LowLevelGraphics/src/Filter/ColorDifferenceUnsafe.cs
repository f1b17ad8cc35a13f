/*
 * Writes into each pixel the absolute per-channel difference between its original color and the
 * original color of the pixel before it in row-major order, with no scaling. Every pixel is stored
 * in a list before it is overwritten, so comparisons use original colors even though the bitmap is
 * changed in place and then returned.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using LowLevelGraphics.ColorSpaces;

namespace LowLevelGraphics.Filter
{
    public class ColorDifferenceUnsafe : BaseImageFilter
    {
        #region Constructor
        public ColorDifferenceUnsafe() { }

        /// <summary>
        /// Library internal constructor for copying the object with out cloning the bitmap. 
        /// But to copy the bitmap with the object use the objects public clone method. 
        /// </summary>
        /// <param name="_colorDifferenceUnsafe"></param>
        internal ColorDifferenceUnsafe(ColorDifferenceUnsafe _colorDifferenceUnsafe)
        {
           // no data
        }

        #endregion

        #region Method
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap bmSrc = _bitmap;

            int height = bmSrc.Height;
            int width = bmSrc.Width;

            List<Color> lcolor = new List<Color>();
            
            // The seed entry makes pixel (0,0) compare with itself and turn black.
            lcolor.Add(bmSrc.GetPixel(0, 0));
            int i = 1;
           
            Color m1 = Color.Transparent;
            Color m2 = Color.Transparent;
            Color cl = Color.Transparent;
            int y = 0, x = 0;
            for (y = 0; y < height; y++)
            {
                for (x = 0; x < width; x++)
                {
                    lcolor.Add(bmSrc.GetPixel(x, y));
                    m1 = lcolor[(i - 1)];
                    m2 = lcolor[i];
                    // Example: red 200 before and 50 now gives 150. The difference of two bytes
                    // never exceeds 255, so no clamp is needed, and the three-argument FromArgb
                    // makes the result opaque.
                    cl = Color.FromArgb(Math.Abs(m1.R - m2.R), 
                        Math.Abs(m1.G - m2.G), 
                        Math.Abs(m1.B - m2.B));
                    bmSrc.SetPixel(x, y, cl);
                    i++;
                }
            }
            return _bitmap;
        }
        #endregion

        #region ICloneable Members
        /// <summary>
        /// Clone
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            return new ColorDifferenceUnsafe(this);
        }
        #endregion
    }
}
