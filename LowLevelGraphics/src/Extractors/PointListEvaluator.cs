/*
 * Computes the minimum and maximum X and Y over a point sequence once, at construction, and
 * exposes them as two IntInterval values, as the contour tracer uses for its bounding box.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using LowLevelGraphics.Types.Interval;

namespace LowLevelGraphics.Extractors
{
    public class PointListEvaluator
    {
        protected IEnumerable<Point> m_aPoint = null;

        protected IntInterval m_iX = null;
        protected IntInterval m_iY = null;

        /// <summary>
        /// The sequence is enumerated once, so later changes to it are not reflected. An empty
        /// sequence yields Int32.MaxValue - 2 for both minimums and -1 for both maximums.
        /// </summary>
        public PointListEvaluator(IEnumerable<Point> _aPoint)
        {
            m_aPoint = _aPoint;

            // determine dimensions
            int nMaxX = -1;
            int nMaxY = -1;

            int nMinX = Int32.MaxValue - 2;
            int nMinY = nMinX;

            foreach (Point pt in m_aPoint)
            {
                if (pt.X > nMaxX) nMaxX = pt.X;
                if (pt.X < nMinX) nMinX = pt.X;

                if (pt.Y > nMaxY) nMaxY = pt.Y;
                if (pt.Y < nMinY) nMinY = pt.Y;

            }

            m_iX = new IntInterval(nMinX, nMaxX);
            m_iY = new IntInterval(nMinY, nMaxY);

        }

        public IntInterval XInterval
        {
            get { return m_iX; }
        }

        public IntInterval YInterval
        {
            get { return m_iY; }
        }
    }
}
