/*
 * Exposes a Points list for ICornerFinder, passes the bitmap to the base class's Execute and
 * returns the same instance.
 */
#region

using System.Collections.Generic;
using System.Drawing;

#endregion

namespace LowLevelGraphics.Filter
{
    public class ExperimentalCornerDetector : BaseImageFilter, ICornerFinder
    {
        #region variables

        protected List<Point> m_aPoint = new List<Point>();

        #endregion

        public ExperimentalCornerDetector()
        {
        }

        /// <summary>
        /// The clone gets its own empty point list.
        /// </summary>
        internal ExperimentalCornerDetector(ExperimentalCornerDetector _experimentalCornerDetector)
        {
        }

        public List<Point> Points
        {
            get { return m_aPoint; }
        }

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            base.Execute(_bitmap);
            return _bitmap;
        }

        public override object Clone()
        {
            return new ExperimentalCornerDetector(this);
        }
    }
}
