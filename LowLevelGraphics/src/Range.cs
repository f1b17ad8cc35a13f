using System;
using System.Drawing;

namespace LowLevelGraphics
{
    /// <summary>
    /// Horizontal run of pixels on one row, from StartX to EndX (both included).
    /// </summary>
    public class Range
    {
        #region Members
        protected int m_nStartX = 0;
        protected int m_nEndX = 0;
        protected int m_nY = 0;
        protected Color m_Color = Color.Transparent;
        #endregion

        public Range(int _nStartX, int _nEndX, int _nY, Color _color)
        {
            m_nStartX = _nStartX;
            m_nEndX = _nEndX;
            m_nY = _nY;
            m_Color = _color;
        }

        #region Properties
        public int StartX
        {
            get { return m_nStartX; }
            set { m_nStartX = value; }
        }

        public int EndX
        {
            get { return m_nEndX; }
            set { m_nEndX = value; }
        }

        public int Y
        {
            get { return m_nY; }
            set { m_nY = value; }
        }

        public Color Color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        /// <summary>
        /// Number of pixels.
        /// </summary>
        public int Length
        {
            get { return m_nEndX - m_nStartX + 1; }
        }
        #endregion

        /// <summary>
        /// True if the other range is on the same or an adjacent row and the x spans overlap or
        /// touch (8-connected).
        /// </summary>
        public bool IntersectsOrTouches(Range _range)
        {
            if (Math.Abs(_range.m_nY - m_nY) > 1) return false;
            return _range.m_nStartX <= m_nEndX + 1 && _range.m_nEndX >= m_nStartX - 1;
        }

        public override string ToString()
        {
            return string.Format("Y={0} X={1}..{2} {3}", m_nY, m_nStartX, m_nEndX, m_Color);
        }
    }
}
