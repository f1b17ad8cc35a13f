/*
 * Maps each pixel through a function that also receives the pixel's x and y, so the result can
 * depend on position. The bitmap is overwritten in place, and Clone shares the delegate reference
 * with the original.
 */
using System.Drawing;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Maps every pixel through a delegate that also gets the pixel's coordinates, in place.
    /// </summary>
    public class PerPixelFilterCoordinates : BaseImageFilter
    {
        public delegate Color PerPixelFilterCoordinatesDelegate(int _nX, int _nY, Color _color);

        #region members
        protected PerPixelFilterCoordinatesDelegate m_PerPixelFilterCoordinatesDelegate = null;
        #endregion

        #region ctor
        public PerPixelFilterCoordinates(PerPixelFilterCoordinatesDelegate _perPixelFilterCoordinatesDelegate)
        {
            m_PerPixelFilterCoordinatesDelegate = _perPixelFilterCoordinatesDelegate;
        }

        /// <summary>
        /// Only the delegate reference is copied, so the original and the copy invoke the same
        /// function.
        /// </summary>
        internal PerPixelFilterCoordinates(PerPixelFilterCoordinates _perPixelFilterCoordinates)
        {
            m_PerPixelFilterCoordinatesDelegate = _perPixelFilterCoordinates.m_PerPixelFilterCoordinatesDelegate;
        }
        #endregion

        #region methods
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            int nWidth = _bitmap.Width;
            int nHeight = _bitmap.Height;
            for (int y = 0; y < nHeight; y++)
            {
                for (int x = 0; x < nWidth; x++)
                {
                    // Writing in place is safe because the delegate is given only the current
                    // pixel's colour. Calls arrive in row-major order with x running fastest, so
                    // any state the delegate keeps sees that order.
                    _bitmap.SetPixel(x, y, m_PerPixelFilterCoordinatesDelegate(x, y, _bitmap.GetPixel(x, y)));
                }
            }
            return _bitmap;
        }

        public override object Clone()
        {
            // Uses the internal copy constructor, so both filters call the same delegate.
            return new PerPixelFilterCoordinates(this);
        }
        #endregion
    }
}
