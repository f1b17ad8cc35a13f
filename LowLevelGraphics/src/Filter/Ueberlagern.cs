/*
 * Applies a two-branch tone curve to each pixel; Execute passes a clone of the input as source and
 * the input itself as destination.
 */
using System.Windows.Forms;
using System.Drawing;

namespace LowLevelGraphics.Filter
{
	public class Ueberlagern : BaseImageFilter, ITwoSourceFilter
	{

		 public Ueberlagern()
		{
		}

		 public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
		{
			Process((UnsafeBitmap)_bitmap.Clone(),_bitmap);
			return _bitmap;
		}

		 internal Ueberlagern(Ueberlagern _ueberlagern)
		{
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
					cSource = bitmapSource.GetPixel(x,y);

					int r = cSource.R;
					int g = cSource.G;
					int b = cSource.B;

					// The branch is chosen for the whole pixel: the squaring branch applies only
					// when all three channels are below 127, e.g. (100, 50, 10) gives 20000, 5000,
					// 200, which / 255 turns into (78, 19, 0).
					if ( r < 127 && g < 127 && b < 127 )
					{
						r = 2 * cSource.R * cSource.R;
						g = 2 * cSource.G * cSource.G;
						b = 2 * cSource.B * cSource.B;
					}
					else
					{
						r = 255 - 2 * ((255 - r) * (255 - r));
						g = 255 - 2 * ((255 - g) * (255 - g));
						b = 255 - 2 * ((255 - b) * (255 - b));
						r >>= 1;
						g >>= 1;
						b >>= 1;
					}
					r /= 255;
					g /= 255;
					b /= 255;

					// The other branch yields zero or negative values: for c = 200, 255 - 2 * 55 *
					// 55 = -5795, >> 1 gives -2898, / 255 gives -11, and + 127 gives 116. Values
					// still below zero, such as -107 for c = 10, are clamped to 0.
					if (r < 0 )
						r += 127;
					if (g < 0 )
						g += 127;
					if (b < 0 )
						b += 127;
					if (r < 0 )			r = 0;
					if (g < 0 )			g = 0;
					if (b < 0 )			b = 0;

					cSource = Color.FromArgb(r,g,b);
					bitmapDest.SetPixel(x,y,cSource);
				}
			}

			bitmapSource.Dispose();
			bitmapDest.Dispose();
			return _bitmapDest;
		}

		 public override object Clone()
		{
			return new Ueberlagern(this);
		}
	}
}
