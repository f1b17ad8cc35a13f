using System;
using System.Drawing;

namespace LowLevelGraphics
{
    /// <summary>
    /// Offset of a neighbour relative to a pixel, and its colour once read.
    /// </summary>
    public class Neighbour
    {
        #region Members
        protected int m_nX = 0;
        protected int m_nY = 0;
        protected Color m_Color = Color.Transparent;
        #endregion

        public Neighbour(int _nX, int _nY)
        {
            m_nX = _nX;
            m_nY = _nY;
        }

        #region Properties
        public int X
        {
            get { return m_nX; }
        }

        public int Y
        {
            get { return m_nY; }
        }

        public Color Color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }
        #endregion
    }
}
