using System.Drawing;
using System.Collections.Generic;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// IsoNoiseRemoval class of LowLevelGraphics.
    /// Removes isolated pixels by comparing each pixel to its direct environment.
    /// </summary>
    public class IsoNoiseRemoval : BaseImageFilter
    {
        #region member

        /// <summary>
        /// These are the offsets of the eight neighbours, clockwise from the top left, with y
        /// growing downward.
        /// </summary>
        protected List<Point> aPoint = new List<Point>() {
            new Point(-1,-1),
            new Point(0,-1),
            new Point(1,-1),
            new Point(1,0),
            new Point(1,1),
            new Point(0,1),
            new Point(-1,1),
            new Point(-1,0)
        };

        #endregion

        /// <summary>
        /// Empty constructor.
        /// </summary>
        public IsoNoiseRemoval()
        {
        }

        /// <summary>
        /// Filters an UnsafeBitmap (or removes isolated pixels)
        /// </summary>
        /// <param name="_bitmap">Bitmap to filter.</param>
        /// <returns>Filtered Bitmap.</returns>
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            int nWidth = _bitmap.Width;
            int nHeight = _bitmap.Height;

            UnsafeBitmap bitmap = _bitmap;

            // image mask (performance reasons)
            int x = 0;
            int y = 0;

            // cache the array
            Color[] arr = new Color[8];
            
            for(y = 0; y < nHeight; y++)
            {
                for(x = 0; x< nWidth; x++)
                {
                    arr = Segmentation.GetEnvironmentPixelColorArray(bitmap, x, y, aPoint, arr);
                }
            }

            return _bitmap;
        }

        /// <summary>
        /// Clones the object.
        /// </summary>
        /// <returns>New IsoNoiseRemoval object.</returns>
        public override object Clone()
        {
            return new IsoNoiseRemoval();
        }
    }
}
