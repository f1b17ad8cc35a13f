using System.Drawing;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Filter that combines two images with a bitwise NAND of the colour channels.
    /// </summary>
    public class NAnd : BaseImageFilter, ITwoSourceFilter
    {
        public NAnd() { }

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            // Like OR: the image is combined with a clone of itself and the input is returned.
            Process((UnsafeBitmap)_bitmap.Clone(), _bitmap);
            return _bitmap;
        }

        /// <summary>
        /// Uses the logical NAND of the corresponding pixels for every channel.
        /// </summary>
        /// <param name="_bitmap1">The Bitmap 1</param>
        /// <param name="_bitmap2">The Bitmap 2</param>
        /// <returns>UnsafeBitmap with NOT(pixel1 AND pixel2) per channel</returns>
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
                    retImage.SetPixel(column, row, Color.FromArgb(~(color1.R & color2.R) & 0xFF, ~(color1.G & color2.G) & 0xFF, ~(color1.B & color2.B) & 0xFF));
                }
            }
            return retImage;
        }

        public override object Clone()
        {
            return new NAnd(this);
        }
        #region Copy Constructor
        internal NAnd(NAnd _nand)
        {
        }
        #endregion
    }
}
