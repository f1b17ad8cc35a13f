using System;
using System.Collections;
using System.Drawing;

namespace LowLevelGraphics
{
    /// <summary>
    /// A pixel with its position and colour; its neighbours are read from the static Bitmap.
    /// </summary>
    public class Pixel
    {
        #region Members
        protected static UnsafeBitmap m_Bitmap = null;
        protected static Neighbours m_aNeighbours = new Neighbours();

        protected int m_nX = 0;
        protected int m_nY = 0;
        protected Color m_Color = Color.Transparent;
        protected IEnumerator m_NeighbourEnumerator = null;
        #endregion

        public Pixel(int _nX, int _nY, Color _color)
        {
            m_nX = _nX;
            m_nY = _nY;
            m_Color = _color;
        }

        #region Properties
        /// <summary>
        /// Bitmap the neighbour colours are read from.
        /// </summary>
        public static UnsafeBitmap Bitmap
        {
            get { return m_Bitmap; }
            set { m_Bitmap = value; }
        }

        public static void SetNeighbours(Neighbours _aNeighbours)
        {
            m_aNeighbours = _aNeighbours;
        }

        public int X
        {
            get { return m_nX; }
        }

        public int y
        {
            get { return m_nY; }
        }

        public Color Color
        {
            get { return m_Color; }
        }

        /// <summary>
        /// Enumerates the neighbours (inside the bitmap) with their colours.
        /// The same enumerator is returned on every call.
        /// </summary>
        public IEnumerator Neighbours
        {
            get
            {
                if (m_NeighbourEnumerator == null)
                {
                    m_NeighbourEnumerator = EnumerateNeighbours().GetEnumerator();
                }
                return m_NeighbourEnumerator;
            }
        }
        #endregion

        private IEnumerable EnumerateNeighbours()
        {
            foreach (Neighbour offset in m_aNeighbours)
            {
                int x = m_nX + offset.X;
                int y = m_nY + offset.Y;
                if (x < 0 || y < 0 || x >= m_Bitmap.Width || y >= m_Bitmap.Height) continue;
                Neighbour neighbour = new Neighbour(offset.X, offset.Y);
                neighbour.Color = m_Bitmap.GetPixel(x, y);
                yield return neighbour;
            }
        }
    }
}
