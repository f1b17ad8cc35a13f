/*
 * Computes channel-wise remainders of images. One overload divides the channels of a first image
 * by those of a second, one divides them by a byte constant, and one takes the packed ARGB integer
 * modulo an int. Every overload writes into a new bitmap sized by the first image and leaves the
 * inputs untouched; the two channel-wise overloads produce opaque colors.
 */
using System;
using System.Drawing;

namespace LowLevelGraphics.Filter
{
    public class Modulo : BaseImageFilter, ITwoSourceFilter
    {
        #region ctor
        public Modulo() { }
        internal Modulo(Modulo _add)
        {

        }
        #endregion
        #region methods
        /// <summary>
        /// betrag einer farbe berechnen und modulo
        /// </summary>
        /// <param name="_bitmap"></param>
        /// <returns></returns>
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            // The result of Process is returned as the filtered image.
            return Process((UnsafeBitmap)_bitmap.Clone(),_bitmap);

        }
        /// <summary>
        /// Called from Execute with a clone of the same image, each channel is divided by itself
        /// and the result is black, since 200 % 200 and 0 % 1 are both 0.
        /// </summary>
        public UnsafeBitmap Process(UnsafeBitmap _bitmap1, UnsafeBitmap _bitmap2)
        {
            int y = 0;
            int x = 0;

            int nWidth = _bitmap1.Width;
            int nHeight = _bitmap1.Height;
            UnsafeBitmap bitmap = new Bitmap(nWidth, nHeight);

            Color color1 = Color.Transparent;
            Color color2 = Color.Transparent;
            y = 0;
            while (y < nHeight)
            {
                x = 0;
                while (x < nWidth)
                {
                    color1 = _bitmap1.GetPixel(x, y);

                    color2 = _bitmap2.GetPixel(x, y);
                    // A zero channel in the second image counts as 1. For example R 200 % 60
                    // gives 20.
                    bitmap.SetPixel(x, y, Color.FromArgb(color1.R % Math.Max(1, (int)color2.R), color1.G % Math.Max(1, (int)color2.G), color1.B % Math.Max(1, (int)color2.B)));
                    x++;
                }
                y++;
            }
            return bitmap;
        }

        public UnsafeBitmap Process(UnsafeBitmap _bitmap1, byte _bConstant)
        {
            int y = 0;
            int x = 0;

            int nWidth = _bitmap1.Width;
            int nHeight = _bitmap1.Height;
            UnsafeBitmap bitmap = new Bitmap(nWidth, nHeight);

            Color color1 = Color.Transparent;
            Color color2 = Color.Transparent;
            y = 0;
            while (y < nHeight)
            {
                x = 0;
                while (x < nWidth)
                {
                    color1 = _bitmap1.GetPixel(x, y);

                    // _bConstant must not be 0, since integer % by zero throws
                    // DivideByZeroException; with 16, a red of 200 gives 8.
                    bitmap.SetPixel(x, y, Color.FromArgb(color1.R % _bConstant, color1.G % _bConstant, color1.B % _bConstant));
                    x++;
                }
                y++;
            }
            return bitmap;
        }
        public UnsafeBitmap Process(UnsafeBitmap _bitmap1, int _nConstant)
        {
            int y = 0;
            int x = 0;

            int nWidth = _bitmap1.Width;
            int nHeight = _bitmap1.Height;
            UnsafeBitmap bitmap = new Bitmap(nWidth, nHeight);

            Color color1 = Color.Transparent;
            Color color2 = Color.Transparent;
            y = 0;
            while (y < nHeight)
            {
                x = 0;
                while (x < nWidth)
                {
                    color1 = _bitmap1.GetPixel(x, y);

                    // An opaque color's ToArgb value is negative, and C# % keeps the dividend's
                    // sign, so the remainder stays negative. For example, opaque red is -65536,
                    // and modulo 1000 gives -536, which FromArgb reads as 0xFFFFFDE8: alpha 255, R
                    // 255, G 253, B 232.
                    bitmap.SetPixel(x, y, Color.FromArgb(color1.ToArgb() % (int)_nConstant));
                    x++;
                }
                y++;
            }
            return bitmap;
        }
        #endregion
        #region ICloneable Members

        public override object Clone()
        {
            return new Modulo(this);
        }
        #endregion
    }
}
