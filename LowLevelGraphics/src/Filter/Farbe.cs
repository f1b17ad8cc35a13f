/*
 * Darken blend: Execute copies the bitmap and passes the copy to Process as source and the
 * original as destination. Process walks every pixel and keeps whichever of the two colours has
 * the lower HSL brightness, writing it into the destination.
 */
using System.Drawing;

namespace LowLevelGraphics.Filter
{
    public class Farbe : BaseImageFilter
    {
        public Farbe()
        { }

        internal Farbe(Farbe _farbe)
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
            // Loop bounds come from the source, so the destination must be at least as large.
            for (y = 0; y < height; y++)
            {
                for (x = 0; x < width; x++)
                {
                    colorS = source.GetPixel(x, y);
                    colorD = dest.GetPixel(x, y);

                    // Color.GetBrightness is HSL lightness, (max+min)/510. Destination 200,200,200
                    // gives 0.78 and source 100,100,100 gives 0.39, so the source wins. Equal
                    // brightness keeps the destination.
                    if (colorD.GetBrightness() > colorS.GetBrightness())
                        colorD = colorS;

                    dest.SetPixel(x, y, colorD);
                }
            }

            source.Dispose();
            dest.Dispose();

            return _bitmapDest;
        }
        

        public override object Clone()
        {
            return new Farbe(this);
        }
    }
}
