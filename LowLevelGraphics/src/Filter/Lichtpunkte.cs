/*
 * Applies a per-pixel tone curve from a cloned source into the bitmap. Process picks one of two
 * integer formulas for all three channels at once and scales the results down. It folds negative
 * values back into range before writing the pixel, and it disposes both bitmaps at the end.
 */
using System.Drawing;

namespace LowLevelGraphics.Filter
{
    public class Lichtpunkte : BaseImageFilter, ITwoSourceFilter
    {

        public Lichtpunkte()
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

        public UnsafeBitmap Process(UnsafeBitmap _bitmapSource, UnsafeBitmap _bitmapDest)
        {
            UnsafeBitmap bmpSrc = _bitmapSource;
            UnsafeBitmap bmpDst = _bitmapDest;

            Color c = Color.Transparent;

            int x = 0;
            int y = 0;

            int height = bmpSrc.Height;
            int width = bmpSrc.Width;

            int red = 0;
            int g = 0;
            int b = 0;

            for (y = 0; y < height; y++)
            {
                for (x = 0; x < width; x++)
                {
                    c = bmpSrc.GetPixel(x, y);
                    red = c.R;
                    g = c.G;
                    b = c.B;

                    // The first formula applies only when all three channels are below 127; a
                    // pixel with any channel at 127 or more uses the second formula for every
                    // channel. E.g. (100, 50, 20) gives 20000, 5000 and 800.
                    if (red < 127 && g < 127 && b < 127)
                    {
                        red = 2 * c.R * c.R;
                        g = 2 * c.G * c.G;
                        b = 2 * c.B * c.B;
                    }
                    else
                    {
                        red = 255 - 2 * (255 - red) * (255 - red);
                        g = 255 - 2 * (255 - g) * (255 - g);
                        b = 255 - 2 * (255 - b) * (255 - b);
                        red >>= 1;
                        g >>= 1;
                        b >>= 1;
                    }

                    // Integer division, so 20000 becomes 78, 5000 becomes 19 and 800 becomes 3.
                    red /= 255;
                    g /= 255;
                    b /= 255;

                    // Only the second branch goes negative. For v = 200: 255 - 2*55*55 = -5795, >>
                    // 1 gives -2898, / 255 gives -11, and + 127 gives 116. For v = 0 it reaches
                    // -254, still negative after + 127, so it is clamped to 0.
                    if (red < 0) red += 127;
                    if (red < 0) red = 0;

                    if (g < 0) g += 127;
                    if (g < 0) g = 0;

                    if (b < 0) b += 127;
                    if (b < 0) b = 0;

                    c = Color.FromArgb(red, g, b);

                    bmpDst.SetPixel(x, y, c);
                }

            }

            bmpSrc.Dispose();
            bmpDst.Dispose();
            return _bitmapDest;
        }

        #endregion

        public override object Clone()
        {
            return new Lichtpunkte();
        }
    }
}
