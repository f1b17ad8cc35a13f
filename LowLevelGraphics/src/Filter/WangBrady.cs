/*
 * Corner-finder filter whose Execute returns the passed bitmap untouched; Points exposes a list
 * that starts empty, and the copy constructor used by Clone copies no state.
 */
using System.Collections.Generic;

using System.Drawing;

namespace LowLevelGraphics.Filter
{
    public class WangBrady : BaseImageFilter, ICornerFinder
    {
        protected List<Point> m_aPoint = new List<Point>();

        public WangBrady()
        {
        }

        internal WangBrady(WangBrady _wangBrady)
        {
        }

        #region ICornerFinder Members

        public List<Point> Points
        {
            get { return m_aPoint; }
        }

        #endregion

        #region IImageFilter Members

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            return _bitmap;
        }

        public override object Clone()
        {
            return new WangBrady(this);
        }

        #endregion

    }
}
