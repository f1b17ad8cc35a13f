/*
 * Saturation blend: Execute copies the bitmap and runs Process with the copy as source and the
 * original as destination. For each pixel Process converts the destination colour to HSV and
 * overwrites its saturation with ColorFunctions.PhotoshopSaturation of the source colour. It keeps
 * the destination's hue and value and writes the result back into the destination.
 */
using System.Drawing;

namespace LowLevelGraphics.Filter
{
    public class Saettigung : BaseImageFilter
    {
        public Saettigung()
        { }

        internal Saettigung(Saettigung _saettigung)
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
            // Bounds are read from the source, so the destination must be at least as large.
            for (y = 0; y < height; y++)
            {
                for (x = 0; x < width; x++)
                {
                    colorS = source.GetPixel(x, y);
                    colorD = dest.GetPixel(x, y);

                    ColorSpaces.HSV sourceHSV = new ColorSpaces.HSV(colorS);
                    ColorSpaces.HSV dstHSV = new ColorSpaces.HSV(colorD);
                    dstHSV.S = ColorFunctions.PhotoshopSaturation(colorS);

                    colorD = dstHSV.ToColor();

                    dest.SetPixel(x, y, colorD);
                }
            }

            // Process disposes both bitmaps before it returns the destination reference.
            source.Dispose();
            dest.Dispose();
            
            return _bitmapDest;
        }

        public override object Clone()
        {
            return new Saettigung(this);
        }
    }
}
