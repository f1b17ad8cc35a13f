using System.Collections.Generic;
using System.Drawing;

namespace LowLevelGraphics
{
    /// <summary>
    /// Estimates the bounding box of a set of foreground points.
    /// </summary>
    public class BoundingBoxEstimator
    {
        #region Fields
        protected List<Point> m_aPoint = null;
        protected Rectangle m_Rectangle = Rectangle.Empty;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="BoundingBoxEstimator"/> class.
        /// </summary>
        public BoundingBoxEstimator(List<Point> _aPoint)
        {
            m_aPoint = _aPoint;
        }
        #endregion

        #region Properties
        /// <summary>
        /// The rectangle found by the last Estimate.
        /// </summary>
        public Rectangle Rectangle
        {
            get { return m_Rectangle; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Smallest rectangle holding every point that lies inside _bitmap; Rectangle.Empty when
        /// there is none. A point at (x, y) is covered by the pixel square x..x+1, y..y+1.
        /// </summary>
        public Rectangle Estimate(UnsafeBitmap _bitmap)
        {
            int nLeft = int.MaxValue;
            int nTop = int.MaxValue;
            int nRight = int.MinValue;
            int nBottom = int.MinValue;
            int nWidth = _bitmap.Width;
            int nHeight = _bitmap.Height;

            foreach (Point pt in m_aPoint)
            {
                if (pt.X < 0 || pt.Y < 0 || pt.X >= nWidth || pt.Y >= nHeight) continue;
                if (pt.X < nLeft) nLeft = pt.X;
                if (pt.X > nRight) nRight = pt.X;
                if (pt.Y < nTop) nTop = pt.Y;
                if (pt.Y > nBottom) nBottom = pt.Y;
            }

            m_Rectangle = nRight < nLeft ? Rectangle.Empty : Rectangle.FromLTRB(nLeft, nTop, nRight + 1, nBottom + 1);
            return m_Rectangle;
        }

        /// <summary>
        /// Draws the estimated rectangle onto _bitmap.
        /// </summary>
        public void Draw(Pen _pen, Bitmap _bitmap)
        {
            using (Graphics g = Graphics.FromImage(_bitmap))
            {
                g.DrawRectangle(_pen, m_Rectangle);
            }
        }
        #endregion
    }
}
