/*
 * Maps each channel value v of the first bitmap to v / (255 - v), truncated, and writes it to the
 * second bitmap at the same position; the formula matches HartesLicht. Execute supplies a clone as
 * the first argument and the bitmap itself as the second. Process disposes both bitmaps before
 * returning the second.
 */
using System.Drawing;
using LowLevelGraphics.ColorSpaces;

namespace LowLevelGraphics.Filter
{
    public class LinearesLicht : BaseImageFilter, ITwoSourceFilter
    {
        public LinearesLicht()
        {
        }

        internal LinearesLicht(LinearesLicht _linearesLicht)
        {
        }

        #region IImageFilter Members

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            this.Process((UnsafeBitmap)_bitmap.Clone(), _bitmap);
            return _bitmap;
        }

        #endregion

        #region ITwoSourceFilter Members

        public UnsafeBitmap Process(UnsafeBitmap _bitmap1, UnsafeBitmap _bitmap2)
        {
            UnsafeBitmap bmpSrc = _bitmap1;
            UnsafeBitmap bmpDst = _bitmap2;

            Color c = Color.Transparent;

            int x = 0;
            int y = 0;

            int height = bmpSrc.Height;
            int width = bmpSrc.Width;

            for (y = 0; y < height; y++)
            {
                for (x = 0; x < width; x++)
                {
                    c = bmpSrc.GetPixel(x, y);

                    float red = c.R;
                    float g = c.G;
                    float b = c.B;

                    float rdest = 255 - red;
                    // A zero denominator occurs only at v = 255; using 1 keeps 255 as 255.
                    if (rdest == 0) rdest = 1;
                    float gdest = 255 - g;
                    if (gdest == 0) gdest = 1;
                    float bdest = 255 - b;
                    if (bdest == 0) bdest = 1;

                    red = c.R / rdest;
                    g = c.G / gdest;
                    b = c.B / bdest;

                    // Results stay within 0..255: 128 maps to 1, 200 to 3, 253 to 126 and 254 to
                    // 254. The three-argument FromArgb gives every pixel full alpha.
                    c = Color.FromArgb((int)red, (int)g, (int)b);

                    bmpDst.SetPixel(x, y, c);
                }
            }

            bmpSrc.Dispose();
            bmpDst.Dispose();
            return _bitmap2;
        }

        #endregion

        public override object Clone()
        {
            return new LinearesLicht(this);
        }
    }
}
