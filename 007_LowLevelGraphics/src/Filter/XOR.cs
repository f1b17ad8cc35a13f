using System;
using System.Drawing;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Filter that combines two images with a bitwise exclusive OR of the colour channels.
    /// </summary>
    public class XOR : BaseImageFilter, ITwoSourceFilter
    {
        public XOR() { }

        /// <summary>
        /// Combines the image with a copy of itself and returns the new image.
        /// </summary>
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            return Process((UnsafeBitmap)_bitmap.Clone(), _bitmap);
        }

        /// <summary>
        /// Uses the exclusive OR of corresponding pixels for every channel, for example R 0x3C ^ 0x0F = 0x33; equal pixels give black.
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
                    retImage.SetPixel(column, row, Color.FromArgb(color1.R ^ color2.R, color1.G ^ color2.G, color1.B ^ color2.B));
                }
            }
            return retImage;
        }

        public override object Clone()
        {
            return new XOR(this);
        }
        #region Copy Constructor
        internal XOR(XOR _xor)
        {
        }
        #endregion
    }
}
