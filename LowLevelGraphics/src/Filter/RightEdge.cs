/*
 * Runs a fixed 3x3 kernel over the bitmap through Convolution3x3 and returns the same bitmap.
 */
using LowLevelGraphics.Filter;
using LowLevelGraphics;

namespace LowLevelGraphics.Filter
{
    public class RightEdge : BaseImageFilter
    {
        public RightEdge() { }

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap image = _bitmap;
            // Each kernel row weights the left and middle columns by 1 and the right column by -2,
            // so a uniform neighbourhood gives a weighted sum of zero.
            Convolution3x3 filter = new Convolution3x3(new CConvMatrix()
            {
                TopLeft = 1,
                TopMid = 1,
                TopRight = -2,
                MidLeft = 1,
                Pixel = 1,
                MidRight = -2,
                BottomLeft = 1,
                BottomMid = 1,
                BottomRight = -2
            });
            filter.Execute(image);
            return _bitmap;
        }
        public override object Clone()
        {
            return new RightEdge(this);
        }
        #region Copy Constructor
        internal RightEdge(RightEdge _rightEdge)
        {
        }
        #endregion
    }
}
