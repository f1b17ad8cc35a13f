using System.Drawing;

namespace LowLevelGraphics
{
    /// <summary>
    /// Extension methods on System.Drawing.Image.
    /// </summary>
    public static class ImageExtensions
    {
        /// <summary>
        /// New image holding the given part of the image (see BitmapFunctions.GetPicturePart).
        /// </summary>
        public static Image GetPicturePart(this Image _image, Rectangle _rectangle)
        {
            return BitmapFunctions.GetPicturePart(_image, _rectangle);
        }
    }
}
