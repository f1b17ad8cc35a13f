/*
 * Rotates the image by 180 degrees in place, so the pixel at (x, y) takes the colour from (w - 1 -
 * x, h - 1 - y). Colours are read from a clone and written to the input, so no pass reads a pixel
 * that has already been overwritten.
 */
using System;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Filter: Center point reflection
    /// </summary>
    public class CenterPointReflection : BaseImageFilter
    {
        #region construction
        public CenterPointReflection() {}
        /// <summary>
        /// Used by Clone; no state to copy.
        /// </summary>
        internal CenterPointReflection(CenterPointReflection _centerPointReflection)
        {
        }
        #endregion
        #region execute
        
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            #region set up
            UnsafeBitmap bmpClone = (UnsafeBitmap)_bitmap.Clone();
            UnsafeBitmap bmpCopy = _bitmap;

            int h = bmpCopy.Height;
            int w = bmpCopy.Width;
            #endregion
            #region left top
            System.Drawing.Color tempColor1 = System.Drawing.Color.Transparent;
            System.Drawing.Color tempColor2 = System.Drawing.Color.Transparent;
            int y = 0, x = 0;

            // The first pass covers the top-left quarter and its mirror, the second the whole
            // bottom half and its mirror, so with odd sizes the middle row and column are covered.
            for (y = 0; y < h / 2; y++)
            {
                for (x = 0; x < w / 2; x++)
                {
                    tempColor1 = bmpClone.GetPixel(x, y);
                    // With w = 4 and h = 4, pixel (1, 0) takes the colour from (2, 3), and (2, 3)
                    // takes the colour from (1, 0).
                    tempColor2 = bmpClone.GetPixel(((w - x) - 1), ((h - y) - 1));

                    bmpCopy.SetPixel(x, y, tempColor2);
                    bmpCopy.SetPixel((w - 1) - x, (h - 1) - y, tempColor1);
                }
            }
            #endregion

            #region right bottum
            tempColor1 = System.Drawing.Color.Transparent;
            tempColor2 = System.Drawing.Color.Transparent;

            // Some pixels are written twice across the passes, but each write to a position reads
            // the same clone pixel, so the final colour does not depend on the order.
            for (y = h / 2; y < h; y++)
            {
                for (x = 0; x < w; x++)
                {
                    tempColor1 = bmpClone.GetPixel(x, y);
                    tempColor2 = bmpClone.GetPixel(((w - x) - 1), ((h - y) - 1));

                    bmpCopy.SetPixel(x, y, tempColor2);
                    bmpCopy.SetPixel((w - 1) - x, (h - 1) - y, tempColor1);
                }
            }
            #endregion

            return _bitmap;
        }
        #endregion
        #region ICloneable Members

        public override object Clone()
        {
            return new CenterPointReflection(this);
        }

        #endregion


    }
}
