/*
 * Replaces each channel c with c / (255 - c), truncated to an integer; Execute passes a clone of
 * the input as source and the input itself as destination.
 */
using System.Drawing;

namespace LowLevelGraphics.Filter
{

    public class StrahlendesLicht : BaseImageFilter, ITwoSourceFilter
    {

        public StrahlendesLicht()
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

            int nHeight = bitmapSource.Height;
            int nWidth = bitmapSource.Width;


				for (int y = 0; y < nHeight; y++)
				{
					for (int x = 0; x < nWidth; x++)
					{
						cSource = bitmapSource.GetPixel(x, y);

						float g = cSource.R;
						float h = cSource.G;
						float b = cSource.B;
						float rg = 255 - g;
						// A zero denominator, which occurs only for c = 255, is replaced by 1, so
						// 255 maps to 255 instead of dividing by zero.
						if (rg == 0)
						{
							rg = 1;
						}
						float gg = 255 - h;
						if (gg == 0)
						{
							gg = 1;
						}
						float bg = 255 - b;
						if (bg == 0)
						{
							bg = 1;
						}
						g = cSource.R / rg;
						h = cSource.G / gg;
						b = cSource.B / bg;
						// Results stay within 0..255 without clamping: 100 gives 0.65, truncated
						// to 0, 200 gives 3.6, truncated to 3, 250 gives 50 and 254 gives 254.
						cSource = Color.FromArgb((int)g, (int)h, (int)b);
						bitmapDest.SetPixel(x, y, cSource);
					}
				}


            // Both bitmaps are disposed, including the destination that is returned.
            bitmapSource.Dispose();
            bitmapDest.Dispose();
            return _bitmapDest;
        }


        public override object Clone()
        {
            return new StrahlendesLicht();
        }
    }
}
