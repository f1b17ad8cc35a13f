/*
 * Combines pixel colours with a bitwise OR, either channel by channel between two bitmaps or
 * against a constant. Each Process overload walks the first bitmap row by row with GetPixel and
 * writes into a new bitmap of that bitmap's size, which it returns, so the inputs are only read.
 * Execute pairs the incoming bitmap with its own clone and returns the incoming bitmap.
 */
using System;
using LowLevelGraphics;
using LowLevelGraphics.ColorSpaces;
using LowLevelGraphics.Filter;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace LowLevelGraphics.Filter
{
    public class OR : BaseImageFilter, ITwoSourceFilter
    {
        public OR() { }
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            Process((UnsafeBitmap)_bitmap.Clone(),_bitmap);
            return _bitmap;
        }
        /// <summary>
        /// Compares corresponding pixels of two Bitmaps and uses the logical OR function of the corresponding pixels for every channel
        /// </summary>
        /// <param name="_bitmap1">The Bitmap 1 which should be logically OR'd with Bitmap 2</param>
        /// <param name="_bitmap2">The Bitmap 2 which should be logically OR'd with Bitmap 1</param>
        /// <returns>UnsafeBitmap with the result of the logical OR operation between corresponding pixels of the UnsafeBitmaps</returns>
        public UnsafeBitmap Process(UnsafeBitmap _bitmap1, UnsafeBitmap _bitmap2)
        {
            int row = 0;
            int column = 0;
            int width = _bitmap1.Width;
            int height = _bitmap1.Height;
            // The second source is read at the same coordinates, so it must be at least as wide
            // and as tall as the first.
            UnsafeBitmap retImage = new Bitmap(width, height);
            Color color1 = Color.Transparent;
            Color color2 = Color.Transparent;

            for (row = 0; row < height; row++)
            {
                for (column = 0; column < width; column++)
                {
                    color1 = _bitmap1.GetPixel(column, row);
                    color2 = _bitmap2.GetPixel(column, row);
                    // Each channel is ORed on its own, e.g. red 0x0F and 0xF0 give 0xFF; the
                    // three-argument FromArgb makes the result fully opaque.
                    retImage.SetPixel(column, row, Color.FromArgb(color1.R | color2.R, color1.G | color2.G, color1.B | color2.B));
                }
            }
            return retImage;
        }
        /// <summary>
        /// An int argument, including a plain integer literal, selects this overload; only a
        /// byte-typed argument reaches the per-channel overload below.
        /// </summary>
        public UnsafeBitmap Process(UnsafeBitmap _bitmap1, int _nConstant)
        {
            int row = 0;
            int column = 0;
            int width = _bitmap1.Width;
            int height = _bitmap1.Height;
            UnsafeBitmap retImage = new Bitmap(width, height);
            Color color1 = Color.Transparent;
            Color color2 = Color.Transparent;

            for (row = 0; row < height; row++)
            {
                for (column = 0; column < width; column++)
                {
                    color1 = _bitmap1.GetPixel(column, row);
                    // The whole packed ARGB value is ORed, so the constant's top byte acts on
                    // alpha and its low byte on blue: 0x000000FF forces blue to 255.
                    retImage.SetPixel(column, row, Color.FromArgb(color1.ToArgb() | _nConstant));
                }
            }
            return retImage;
        }
        public UnsafeBitmap Process(UnsafeBitmap _bitmap1,Byte _bConstant)
        {
            int row = 0;
            int column = 0;
            int width = _bitmap1.Width;
            int height = _bitmap1.Height;
            UnsafeBitmap retImage = new Bitmap(width, height);
            Color color1 = Color.Transparent;

            for (row = 0; row < height; row++)
            {
                for (column = 0; column < width; column++)
                {
                    color1 = _bitmap1.GetPixel(column, row);
                    // The same byte is ORed into red, green and blue, e.g. 0x80 sets the top bit
                    // of every channel.
                    retImage.SetPixel(column, row, Color.FromArgb(color1.R | _bConstant,color1.G | _bConstant,color1.B | _bConstant));
                }
            }
            return retImage;
        }
        public override object Clone()
        {
            return new OR(this);
        }
        #region Copy Constructor
        internal OR(OR _or)
        {
        }
        #endregion
    }
}
