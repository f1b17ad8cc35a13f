/*
 * Combines a source and a destination bitmap per channel as source + destination - 255, clamped at
 * 0, and writes the result into the destination. Execute passes a clone as source, so each channel
 * becomes 2v - 255.
 */
using System.Drawing;

namespace LowLevelGraphics.Filter
{
    public class LinearNachbelichten : BaseImageFilter, ITwoSourceFilter
    {
        public LinearNachbelichten()
        {
        }

        internal LinearNachbelichten(LinearNachbelichten _linearNachbelichten)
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
            Color d = Color.Transparent;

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
                    d = bmpDst.GetPixel(x, y);

                    // E.g. 200 and 200 give 145, while 100 and 100 give -55, which the next lines
                    // clamp to 0. The largest possible result, 255 + 255 - 255, is 255, so no
                    // upper clamp is needed.
                    red = c.R + d.R - 255;
                    g = c.G + d.G - 255;
                    b = c.B + d.B - 255;

                    if (red < 0) red = 0;
                    if (g < 0) g = 0;
                    if (b < 0) b = 0;

                    d = Color.FromArgb((red < 0 ? 0 : red), (g < 0 ? 0 : g), (b < 0 ? 0 : b));
                    bmpDst.SetPixel(x, y, d);
                }
            }

            // Both bitmaps are disposed, destination first, before the destination is returned.
            bmpDst.Dispose();
            bmpSrc.Dispose();
            return _bitmapDest;
        }

        #endregion

        public override object Clone()
        {
            return new LinearNachbelichten(this);
        }
    }
}
