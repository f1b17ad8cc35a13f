using System;
using System.Drawing;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Filter that divides one image by another channel by channel (the inverse of Multiplizieren).
    /// </summary>
    public class Divide : BaseImageFilter, ITwoSourceFilter
    {
        public Divide() { }

        /// <summary>
        /// Combines the image with a copy of itself and returns the new image.
        /// </summary>
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            return Process((UnsafeBitmap)_bitmap.Clone(), _bitmap);
        }

        /// <summary>
        /// Divides corresponding pixels for every channel as 255 * channel1 / channel2, clipped to 255; a zero divisor gives 255. For example 100 / 200 gives 127.
        /// </summary>
        /// <param name="_bitmap1">The first bitmap; it gives the size.</param>
        /// <param name="_bitmap2">The second bitmap.</param>
        /// <returns>A new UnsafeBitmap with the result; both inputs stay unchanged.</returns>
        public UnsafeBitmap Process(UnsafeBitmap _bitmap1, UnsafeBitmap _bitmap2)
        {
            int row = 0;
            int column = 0;
            int width = _bitmap1.Width;
            int height = _bitmap1.Height;
            UnsafeBitmap retImage = (UnsafeBitmap)new Bitmap(width, height);
            Color color1 = Color.Transparent;
            Color color2 = Color.Transparent;

            for (row = 0; row < height; row++)
            {
                for (column = 0; column < width; column++)
                {
                    color1 = _bitmap1.GetPixel(column, row);
                    color2 = _bitmap2.GetPixel(column, row);
                    retImage.SetPixel(column, row, Color.FromArgb(Quotient(color1.R, color2.R), Quotient(color1.G, color2.G), Quotient(color1.B, color2.B)));
                }
            }
            return retImage;
        }

        private static int Quotient(int _nDividend, int _nDivisor)
        {
            return _nDivisor == 0 ? 255 : Math.Min(255 * _nDividend / _nDivisor, 255);
        }
        public override object Clone()
        {
            return new Divide(this);
        }
        #region Copy Constructor
        internal Divide(Divide _divide)
        {
        }
        #endregion
    }
}
