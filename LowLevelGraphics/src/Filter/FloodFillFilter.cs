using System.Collections.Generic;
using System.Drawing;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Flood-fills from a seed point: every 4-connected pixel for which the FloodFillFilterDelegate
    /// answers true (given the seed pixel's colour) gets the fill colour. By default the seed is
    /// (0, 0), the fill colour white and a pixel belongs to the region when it has the seed's colour.
    /// </summary>
    public class FloodFillFilter : BaseImageFilter
    {
        #region Members
        protected Point m_ptSeed = Point.Empty;
        protected Color m_Color = Definitions.White;
        protected FloodFillFilterDelegate m_FloodFillFilterDelegate = 
            (UnsafeBitmap _bitmap, int _nX, int _nY, Color _color) => _bitmap.GetPixel(_nX, _nY).ToArgb() == _color.ToArgb();
        #endregion

        #region ctor
        public FloodFillFilter()
        {
        }

        public FloodFillFilter(Point _ptSeed, Color _color, FloodFillFilterDelegate _floodFillFilterDelegate)
        {
            m_ptSeed = _ptSeed;
            m_Color = _color;
            m_FloodFillFilterDelegate = _floodFillFilterDelegate;
        }

        internal FloodFillFilter(FloodFillFilter _floodFillFilter)
        {
            m_ptSeed = _floodFillFilter.m_ptSeed;
            m_Color = _floodFillFilter.m_Color;
            m_FloodFillFilterDelegate = _floodFillFilter.m_FloodFillFilterDelegate;
        }
        #endregion

        #region methods
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            int nWidth = _bitmap.Width;
            int nHeight = _bitmap.Height;
            if (m_ptSeed.X < 0 || m_ptSeed.Y < 0 || m_ptSeed.X >= nWidth || m_ptSeed.Y >= nHeight)
            {
                return _bitmap;
            }

            Color colorSeed = _bitmap.GetPixel(m_ptSeed);
            // The region is collected first and painted afterwards, so the test always sees the
            // original pixels.
            bool[,] aVisited = new bool[nWidth, nHeight];
            List<Point> aRegion = new List<Point>();
            Queue<Point> queue = new Queue<Point>();
            aVisited[m_ptSeed.X, m_ptSeed.Y] = true;
            queue.Enqueue(m_ptSeed);
            while (queue.Count > 0)
            {
                Point point = queue.Dequeue();
                aRegion.Add(point);
                foreach (Point next in new Point[] {
                    new Point(point.X, point.Y - 1), new Point(point.X, point.Y + 1),
                    new Point(point.X - 1, point.Y), new Point(point.X + 1, point.Y) })
                {
                    if (next.X >= 0 && next.Y >= 0 && next.X < nWidth && next.Y < nHeight
                        && !aVisited[next.X, next.Y] && m_FloodFillFilterDelegate(_bitmap, next.X, next.Y, colorSeed))
                    {
                        aVisited[next.X, next.Y] = true;
                        queue.Enqueue(next);
                    }
                }
            }

            foreach (Point point in aRegion)
            {
                _bitmap.SetPixel(point, m_Color);
            }
            return _bitmap;
        }
        #endregion

        #region ICloneable Members
        public override object Clone()
        {
            return new FloodFillFilter(this);
        }
        #endregion
    }
}
