/*
 * Multiplies images channel by channel. Process with two bitmaps multiplies each source channel by
 * the matching destination channel and divides by 256, and Execute passes it a clone of the input
 * plus the input itself, which squares the image. The other Process overload multiplies each
 * packed ARGB value by an integer constant in place.
 */
using System.Windows.Forms;
using System.Drawing;

namespace LowLevelGraphics.Filter
{
    public class Multiplizieren : BaseImageFilter, ITwoSourceFilter
    {
        public Multiplizieren()
        {
        }

        internal Multiplizieren(Multiplizieren _multiplizieren)
        {
        }


        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            // The clone is the source and _bitmap is the destination that gets overwritten pixel
            // by pixel.
            Process((UnsafeBitmap)_bitmap.Clone(), _bitmap);
            return _bitmap;
        }


        public UnsafeBitmap Process(UnsafeBitmap _bitmapSource, UnsafeBitmap _bitmapDest)
        {
            UnsafeBitmap bitmapSource = _bitmapSource;
            UnsafeBitmap bitmapDest = _bitmapDest;
            Color cSource = Color.Transparent;
            Color cDest = Color.Transparent;

            // The loop bounds come from the source, so the destination must be at least as large.
            int nHeight = bitmapSource.Height;
            int nWidth = bitmapSource.Width;
            for (int y = 0; y < nHeight; y++)
            {
                for (int x = 0; x < nWidth; x++)
                {
                    cSource = bitmapSource.GetPixel(x, y);
                    cDest = bitmapDest.GetPixel(x, y);

                    int nR = cSource.R * cDest.R;
                    int nG = cSource.G * cDest.G;
                    int nB = cSource.B * cDest.B;

                    // Shifting by 8 divides by 256, which keeps results in 0..254: 200 * 200 =
                    // 40000 >> 8 = 156, and 255 * 255 = 65025 >> 8 = 254.
                    nR >>= 8;
                    nG >>= 8;
                    nB >>= 8;

                    cDest = Color.FromArgb(nR, nG, nB);

                    bitmapDest.SetPixel(x, y, cDest);
                }
            }

            // Both bitmaps are disposed here, including the destination that is returned.
            bitmapSource.Dispose();
            bitmapDest.Dispose();
            return _bitmapDest;
        }


        public UnsafeBitmap Process(UnsafeBitmap _bitmapSource, int _nConstant)
        {
            UnsafeBitmap bitmapSource = _bitmapSource;
            Color cSource = Color.Transparent;
            Color cDest = Color.Transparent;

            int nHeight = bitmapSource.Height;
            int nWidth = bitmapSource.Width;

            for (int y = 0; y < nHeight; y++)
            {
                for (int x = 0; x < nWidth; x++)
                {
                    cSource = bitmapSource.GetPixel(x,y);
                    // Multiplies the whole packed 32-bit ARGB integer rather than each channel,
                    // and in the default unchecked context the product wraps: with constant 2,
                    // 0xFF000080 becomes 0xFE000100.
                    cDest = Color.FromArgb(cSource.ToArgb() * _nConstant);
                    _bitmapSource.SetPixel(x,y,cDest);
                }
            }

            return _bitmapSource;
        }

        public override object Clone()
        {
            return new Multiplizieren(this);
        }
    }
}
