/*
 * Replaces each pixel inside a one-pixel frame with the integer average of the colors at the
 * offsets listed in Definitions.EnvironmentPointList, taken relative to that pixel. The work
 * happens in place on the passed bitmap, which is then returned, and the frame pixels keep their
 * colors. The filter has no settings, so Clone just creates a fresh instance.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace LowLevelGraphics.Filter
{
    public class ColorDifference2 : BaseImageFilter
    {
        #region Constructor
        public ColorDifference2() { }

        /// <summary>
        /// Library internal constructor for copying the object with out cloning the bitmap. 
        /// But to copy the bitmap with the object use the objects public clone method. 
        /// just a clone
        /// </summary>
        /// <param name="_colorDifference2"></param>
        internal ColorDifference2(ColorDifference2 _colorDifference2)
        {
            //none
        }
        #endregion

        #region Method
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap bmSrc = _bitmap;
            List<Point> lpoint = Definitions.EnvironmentPointList;
            List<Color> lcolor = new List<Color>();
           
            lcolor.Add(bmSrc.GetPixel(0, 0));
            int i = 1;
            int height = bmSrc.Height;
            int width = bmSrc.Width;

            int y = 0, x = 0, r = 0, g = 0, b = 0;

            Color cx = Color.Transparent, cn = Color.Transparent;
            Color m1 = Color.Transparent;
            Color m2 = Color.Transparent;

            for (y = 1; y < height - 1; y++)
            {
                for (x = 1; x < width - 1; x++)
                {
                    lcolor.Add(bmSrc.GetPixel(x, y));
                    m1 = lcolor[(i - 1)];
                    m2 = lcolor[i];
                    r = 0;
                    g = 0;
                    b = 0;
                    foreach (var p in lpoint)
                    {
                        // Reads go to the same bitmap that is being written. Any offset that
                        // points to a pixel already visited in row-major order therefore picks up
                        // its averaged value rather than its original color.
                        cx = bmSrc.GetPixel(x+p.X,y+p.Y);
                        r += cx.R;
                        g += cx.G;
                        b += cx.B;
                    }
                    int length = lpoint.Count;
                    // Integer division truncates: red values 10, 20 and 40 give 70 / 3 = 23. An
                    // average of byte values always stays within 0 to 255, so Color.FromArgb
                    // accepts it.
                    r /= length;
                    g /= length;
                    b /= length;
                    cn = Color.FromArgb(r, g, b );
                    bmSrc.SetPixel(x, y, cn);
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
            return new ColorDifference2(this);
        }
        #endregion
    }
}
