/*
 * Round-trips every pixel through the HSV colour space and writes the result into a destination
 * bitmap. Execute passes a clone as source and the bitmap itself as destination to Process.
 * Process converts each source pixel with new HSV(c) and back with ToColor, then disposes both
 * bitmaps and returns the destination.
 */
using System.Drawing;
using LowLevelGraphics.ColorSpaces;

namespace LowLevelGraphics.Filter
{
    public class Farbton2 : BaseImageFilter, ITwoSourceFilter
    {

        public Farbton2()
        {
        }

        internal Farbton2(Farbton2 _farbton)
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
            // The loop bounds come from the source only, so the destination must be at least as
            // large.
            int width = bmpSrc.Width;
            int height = bmpSrc.Height;

            int x = 0;
            int y = 0;

            for (y = 0; y < height; y++)
            {
                for (x = 0; x < width; x++)
                {
                    c = bmpSrc.GetPixel(x, y);
                    HSV hsva = new HSV(c);  
                    HSV hsvb = new HSV(c);  
                    HSV hsvc = new HSV(c); 
                    c = hsva.ToColor();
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
            return new Farbton2(this);
        }
    }
}
