using System.Drawing;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Base of the two-image filters that combine corresponding pixels channel by channel
    /// (And, XOR, Add, Divide, NAnd), in the way OR and Sub do.
    /// </summary>
    public abstract class ChannelTwoSourceFilter : BaseImageFilter, ITwoSourceFilter
    {
        /// <summary>
        /// Combines the image with a copy of itself and returns the new image.
        /// </summary>
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            return Process((UnsafeBitmap)_bitmap.Clone(), _bitmap);
        }

        /// <summary>
        /// Combines corresponding pixels for every channel with Combine.
        /// </summary>
        /// <param name="_bitmap1">The first bitmap; it gives the size.</param>
        /// <param name="_bitmap2">The second bitmap.</param>
        /// <returns>A new UnsafeBitmap with the result; both inputs stay unchanged.</returns>
        public UnsafeBitmap Process(UnsafeBitmap _bitmap1, UnsafeBitmap _bitmap2)
        {
            int width = _bitmap1.Width;
            int height = _bitmap1.Height;
            UnsafeBitmap retImage = new Bitmap(width, height);
            for (int row = 0; row < height; row++)
            {
                for (int column = 0; column < width; column++)
                {
                    Color color1 = _bitmap1.GetPixel(column, row);
                    Color color2 = _bitmap2.GetPixel(column, row);
                    retImage.SetPixel(column, row, Color.FromArgb(Combine(color1.R, color2.R), Combine(color1.G, color2.G), Combine(color1.B, color2.B)));
                }
            }
            return retImage;
        }

        /// <summary>
        /// The result (0..255) of one channel of both pixels.
        /// </summary>
        protected abstract int Combine(int _nValue1, int _nValue2);
    }
}
