using System.Collections.Generic;
using System.Drawing;

namespace LowLevelGraphics.Analysis
{
    /// <summary>
    /// Finds the connection points of a picture, the pixels whose colour differs from the pixel to
    /// their left or above them (the borders between colour regions), and draws on every line a
    /// dependency line from its first to its last connection point, so the extent of the content
    /// shows line by line.
    /// </summary>
    public class DrawPixelColorDependencyLine
    {
        #region Fields
        protected UnsafeBitmap m_Bitmap = null;
        protected List<Point> m_aConnectionPoint = new List<Point>();
        protected Color m_LineColor = Color.Red;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="DrawPixelColorDependencyLine"/> class.
        /// </summary>
        public DrawPixelColorDependencyLine(UnsafeBitmap _bitmap)
        {
            m_Bitmap = _bitmap;
        }
        #endregion

        #region Properties
        /// <summary>
        /// The connection points found by Analyse, line by line from the top.
        /// </summary>
        public IEnumerable<Point> ConnectionPoints
        {
            get { return m_aConnectionPoint; }
        }

        /// <summary>
        /// Colour of the drawn dependency lines.
        /// </summary>
        public Color LineColor
        {
            get { return m_LineColor; }
            set { m_LineColor = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Collects the connection points, then draws the lines into the picture. The picture is
        /// left unlocked, so the wrapped Bitmap shows the lines.
        /// </summary>
        public void Analyse()
        {
            m_aConnectionPoint.Clear();
            int nWidth = m_Bitmap.Width;
            int nHeight = m_Bitmap.Height;
            List<KeyValuePair<Point, Point>> aLine = new List<KeyValuePair<Point, Point>>();

            for (int y = 0; y < nHeight; y++)
            {
                int nFirst = -1;
                int nLast = -1;
                for (int x = 0; x < nWidth; x++)
                {
                    Color color = m_Bitmap.GetPixel(x, y);
                    bool bConnection = (x > 0 && m_Bitmap.GetPixel(x - 1, y) != color)
                        || (y > 0 && m_Bitmap.GetPixel(x, y - 1) != color);
                    if (!bConnection) continue;

                    m_aConnectionPoint.Add(new Point(x, y));
                    if (nFirst < 0) nFirst = x;
                    nLast = x;
                }
                if (nFirst >= 0 && nLast > nFirst)
                {
                    aLine.Add(new KeyValuePair<Point, Point>(new Point(nFirst, y), new Point(nLast, y)));
                }
            }

            m_Bitmap.UnlockImage();
            using (Graphics g = Graphics.FromImage(m_Bitmap.InternalBitmap))
            using (Pen pen = new Pen(m_LineColor))
            {
                foreach (KeyValuePair<Point, Point> line in aLine)
                {
                    g.DrawLine(pen, line.Key, line.Value);
                }
            }
        }
        #endregion
    }
}
