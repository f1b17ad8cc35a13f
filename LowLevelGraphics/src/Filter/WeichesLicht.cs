/*
 * Blends a source and a destination bitmap per channel into the destination; Execute passes a
 * clone of the input as source and the input itself as destination, so both start with the same
 * pixels.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace LowLevelGraphics.Filter
{
    public class WeichesLicht : BaseImageFilter, ITwoSourceFilter
    {

        public WeichesLicht()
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
            UnsafeBitmap bitmapDest = _bitmapDest;


            Color cSource = Color.Transparent;
            Color cDest = Color.Transparent;

            int nHeight = bitmapSource.Height;
            int nWidth = bitmapSource.Width;

            int a0 = 0;
            int a1 = 0;
            int b0 = 0;
            int b1 = 0;
            int c0 = 0;
            int c1 = 0;
            double o0 = 0;
            double o1 = 0;
            double o2 = 0;
            double p0 = 0;
            double p1 = 0;
            double p2 = 0;


				for (int y = 0; y < nHeight; y++)
				{
					for (int x = 0; x < nWidth; x++)
					{
						cSource = bitmapSource.GetPixel(x, y);
						cDest = bitmapDest.GetPixel(x, y);
						// Channels are cross-assigned: p0 comes from destination red, p1 and p2
						// from source green and blue, and the values being blended are source red
						// (b1) and destination green and blue (c0, c1).
						a0 = cDest.R;
						c0 = cDest.G;
						c1 = cDest.B;
						b1 = cSource.R;
						a1 = cSource.G;
						b0 = cSource.B;
						// a * 2 - 255 maps 0..255 onto -255..255, e.g. 127 gives -1 and 128 gives
						// 1.
						p0 = a0 * 2 - 255;
						p1 = a1 * 2 - 255;
						p2 = b0 * 2 - 255;
						// The formulas work on raw 0..255 values, so results can be large: with p
						// = -1 and v = 100, -1 * (100 - 10000) + 100 = 10000, which the clamp
						// below reduces to 255.
						if (a0 <= 127 && a1 <= 127 && b0 <= 127)
						{
							o0 = p0 * (b1 - b1 * b1);
							o1 = p1 * (c0 - c0 * c0);
							o2 = p2 * (c1 - c1 * c1);
						}
						else
						{
							o0 = p0 * (Math.Sqrt(b1) - b1);
							o1 = p1 * (Math.Sqrt(c0) - c0);
							o2 = p2 * (Math.Sqrt(c1) - c1);
						}
						o0 += b1;
						o1 += c0;
						o2 += c1;
						// Clamping to 0..255 is required because Color.FromArgb throws
						// ArgumentException for channel values outside that range.
						if (o0 < 0)
						{
							o0 = 0;
						}
						if (o1 < 0)
						{
							o1 = 0;
						}
						if (o2 < 0)
						{
							o2 = 0;
						}
						if (o0 > 255)
						{
							o0 = 255;
						}
						if (o1 > 255)
						{
							o1 = 255;
						}
						if (o2 > 255)
						{
							o2 = 255;
						}

						cDest = Color.FromArgb((int)o0, (int)o1, (int)o2);
						bitmapDest.SetPixel(x, y, cDest);
					}
				}

            // Both bitmaps are disposed, including the destination that is returned.
            bitmapSource.Dispose();
            bitmapDest.Dispose();
            return _bitmapDest;
        }


        public override object Clone()
        {
            return new WeichesLicht();
        }
    }
}
