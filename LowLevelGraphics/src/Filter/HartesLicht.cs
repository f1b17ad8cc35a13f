/*
 * Replaces each channel value v with v / (255 - v), truncated, giving a strongly contrasted copy.
 * Execute passes a clone as source and the bitmap itself as destination to Process. Process reads
 * only the source and writes only the destination, then disposes both and returns the destination.
 */
using System.Drawing;

namespace LowLevelGraphics.Filter
{
    public class HartesLicht : BaseImageFilter, ITwoSourceFilter
    {
        public HartesLicht()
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

            for (y = 0; y < height; y++)
            {
                for (x = 0; x < width; x++)
                {
                    c = bmpSrc.GetPixel(x, y);

                    float red = c.R;
                    float g = c.G;
                    float b = c.B;

                    float rdest = 255 - red;
                    // Only v = 255 makes the denominator 0; it becomes 1, so 255 stays 255 instead
                    // of dividing by zero.
                    if (rdest == 0) rdest = 1;
                    float gdest = 255 - g;
                    if (gdest == 0) gdest = 1;
                    float bdest = 255 - b;
                    if (bdest == 0) bdest = 1;

                    // Worked values: 100/155 gives 0, 200/55 gives 3, 254/1 gives 254. Every v up
                    // to 253 yields at most 126, so all results fit Color.FromArgb's 0..255 range.
                    red = c.R / rdest;
                    g = c.G / gdest;
                    b = c.B / bdest;

                    c = Color.FromArgb((int)red, (int)g, (int)b);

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
            return new HartesLicht();
        }
    }
}
