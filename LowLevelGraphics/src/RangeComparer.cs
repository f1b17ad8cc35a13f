/*
 * Orders Range objects for sorting by one key chosen at construction; the mode never changes
 * afterwards, and each comparison reads it to compare StartX, EndX, StartX then EndX, or otherwise
 * Y.
 */
using System;
using System.Collections.Generic;

namespace LowLevelGraphics
{
    /// <summary>
    /// Sorts ranges by the field chosen with RANGE_COMPARER_MODE.
    /// </summary>
    public class RangeComparer : IComparer<Range>
    {
        protected RANGE_COMPARER_MODE m_Mode = RANGE_COMPARER_MODE.Y;

        public RangeComparer(RANGE_COMPARER_MODE _mode)
        {
            m_Mode = _mode;
        }

        public int Compare(Range _range1, Range _range2)
        {
            switch (m_Mode)
            {
                case RANGE_COMPARER_MODE.StartX:
                    return _range1.StartX.CompareTo(_range2.StartX);
                case RANGE_COMPARER_MODE.EndX:
                    return _range1.EndX.CompareTo(_range2.EndX);
                // Ties on StartX fall back to EndX, so the ranges 2..5 and 2..3 sort with 2..3
                // first.
                case RANGE_COMPARER_MODE.StartX_EndX:
                    int nResult = _range1.StartX.CompareTo(_range2.StartX);
                    return nResult != 0 ? nResult : _range1.EndX.CompareTo(_range2.EndX);
                // Y mode and any other mode value both end up here.
                default:
                    return _range1.Y.CompareTo(_range2.Y);
            }
        }
    }
}
