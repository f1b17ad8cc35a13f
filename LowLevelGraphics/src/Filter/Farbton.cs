/*
 * Hue blend: Execute duplicates the bitmap and hands the copy to Process as source and the
 * original as destination. For each pixel Process converts both colours to HSV, sets the
 * destination's saturation from ColorFunctions.PhotoshopSaturation of the destination colour,
 * copies in the source hue, and writes the rebuilt colour back.
 */
using System.Drawing;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Hue blend: each destination pixel is rebuilt in HSV, taking the source hue and keeping its own value.
    /// </summary>
    public class Farbton : BaseImageFilter, ITwoSourceFilter
    {
        public Farbton()
        { }

        internal Farbton(Farbton _farbTon)
        { }

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap bufferedBitmap = (UnsafeBitmap)_bitmap.Clone();
            Process(bufferedBitmap, _bitmap);

            return _bitmap;
        }

        public UnsafeBitmap Process(UnsafeBitmap _bitmapSource, UnsafeBitmap _bitmapDest)
        {
            UnsafeBitmap source = _bitmapSource;
            UnsafeBitmap dest = _bitmapDest;

            System.Drawing.Color colorS = System.Drawing.Color.Transparent;
            System.Drawing.Color colorD = System.Drawing.Color.Transparent;

            int y = 0;
            int x = 0;
            int height = source.Height;
            int width = source.Width;
            // Bounds are read from the source bitmap, so the destination must be at least as
            // large.
            for (y = 0; y < height; y++)
            {
                for (x = 0; x < width; x++)
                {
                    colorS = source.GetPixel(x, y);
                    colorD = dest.GetPixel(x, y);

                    ColorSpaces.HSV sourceHSV = new ColorSpaces.HSV(colorS);
                    ColorSpaces.HSV dstHSV = new ColorSpaces.HSV(colorD);
                    // Saturation comes from the destination colour itself, not from the source, so
                    // hue is the only component taken from the source.
                    dstHSV.S = ColorFunctions.PhotoshopSaturation(colorD);
                    dstHSV.H = sourceHSV.H;

                    colorD = dstHSV.ToColor();

                    dest.SetPixel(x, y, colorD);
                }
            }

            source.Dispose();
            dest.Dispose();

            return _bitmapDest;
        }


        public override object Clone()
        {
            return new Farbton(this);
        }
    }
}
