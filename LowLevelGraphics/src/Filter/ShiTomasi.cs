/*
 * Corner-finder filter whose Execute hands the bitmap to the base filter and returns the same
 * instance; Points exposes a list that starts empty, and the copy constructor used by Clone copies
 * no state.
 */
using System.Collections.Generic;

using System.Drawing;

namespace LowLevelGraphics.Filter
{
    public class ShiTomasi : BaseImageFilter, ICornerFinder
    {
        protected List<Point> m_aPoint = new List<Point>();

        public ShiTomasi()
        {
        }

        internal ShiTomasi(ShiTomasi _shiTomasi)
        {
        }

        public List<Point> Points
        {
            get { return m_aPoint; }
        }

        #region IImageFilter Members

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            base.Execute(_bitmap);
            return _bitmap;
        }

        public override object Clone()
        {
            return new ShiTomasi(this);
        }

        #endregion

    }
}
