/*
 * Divide blend: Execute copies the bitmap and passes the copy to Process as the first bitmap and
 * the original as the second. Process divides each channel of the second by the matching channel
 * of the first and writes the quotient back into the second.
 */
using System.Drawing;

namespace LowLevelGraphics.Filter
{
    public class Unterteilen : BaseImageFilter
    {
        public Unterteilen()
        { }

        internal Unterteilen(Unterteilen _unterteilen)
        { }

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap bufferedBitmap = (UnsafeBitmap)_bitmap.Clone();
            Process(bufferedBitmap, _bitmap);

            return _bitmap;
        }

        public UnsafeBitmap Process(UnsafeBitmap _bitmap1, UnsafeBitmap _bitmap2)
        {
            UnsafeBitmap source1 = _bitmap1;
            UnsafeBitmap source2 = _bitmap2;
            
            System.Drawing.Color color1 = System.Drawing.Color.Transparent;
            System.Drawing.Color color2 = System.Drawing.Color.Transparent;
            System.Drawing.Color resultColor = System.Drawing.Color.Transparent;

            int height = source1.Height;
            int widht = source1.Width;
            
            int x = 0;
            int y = 0;
            // Loop bounds come from the first bitmap, so the second must be at least as large.
            for (y = 0; y < height; y++)
            {
                for (x = 0; x < widht; x++)
                {
                    color1 = source1.GetPixel(x, y);
                    color2 = source2.GetPixel(x, y);

                    // Integer division truncates, so 200 / 3 gives 66. A zero channel in the first
                    // bitmap divides by 1.
                    resultColor = System.Drawing.Color.FromArgb(color2.R / System.Math.Max(1, (int)color1.R), color2.G / System.Math.Max(1, (int)color1.G), color2.B / System.Math.Max(1, (int)color1.B));
                    // Color.FromArgb with three channels sets alpha to 255, so the second bitmap's
                    // alpha is replaced by opaque.
                    source2.SetPixel(x, y, resultColor);
                }
            }

            // Only the first bitmap is disposed; the second stays usable and is returned.
            source1.Dispose();

            return _bitmap2;
        }

        public override object Clone()
        {
            return new Unterteilen(this);
        }
    }
}
