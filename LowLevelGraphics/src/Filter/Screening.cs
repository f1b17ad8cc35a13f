/*
 * Darkens an image by squaring each channel on a 0..255 scale; Execute passes a clone of the input
 * as source and the input itself as destination, so the result lands in the input.
 */
using System.Drawing;

namespace LowLevelGraphics.Filter
{
    public class Screening : BaseImageFilter, ITwoSourceFilter
    {

        public Screening()
        {
        }


        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            Process((UnsafeBitmap)_bitmap.Clone(), _bitmap);
            return _bitmap;
        }


        public UnsafeBitmap Process(UnsafeBitmap _bitmapSource, UnsafeBitmap _bitmapDest)
        {
            UnsafeBitmap bitmapSource = _bitmapSource;
            Color cSource = Color.Transparent;

            int nHeight = bitmapSource.Height;
            int nWidth = bitmapSource.Width;
            int nR = 0;
            int nG = 0;
            int nB = 0;

            for (int y = 0; y < nHeight; y++)
            {
                for (int x = 0; x < nWidth; x++)
                {
                    cSource = bitmapSource.GetPixel(x,y);
                    // c * c / 255 keeps 0 and 255 fixed and pulls mid-tones down: 128 gives 16384
                    // / 255 = 64.
                    nR = cSource.R * cSource.R / 255;
                    nG = cSource.G * cSource.G / 255;
                    nB = cSource.B * cSource.B / 255;
                    cSource = Color.FromArgb(nR,nG,nB);
                    _bitmapDest.SetPixel(x,y,cSource);
                }
            }

            // Only the source is disposed; the returned destination gets no Dispose call here.
            bitmapSource.Dispose();
            return _bitmapDest;
        }


        public override object Clone()
        {
            return new Screening();
        }
    }
}
