/*
 * Marks color edges in a bitmap with a two-pass line scan. The first pass walks rows 1 onward and
 * stores each pixel's color in a dictionary keyed by position. It replaces a stored value with red
 * when a pixel differs beyond the per-channel tolerance from the previously scanned pixel (marking
 * itself) or from the pixel above (marking that pixel). The second pass paints marked positions in
 * those rows red and all others black, then returns the input bitmap; row 0 is never painted.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Diagnostics;
using System.Windows.Forms;


namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// FindContours2 class of LowLevelGraphics.
    /// Implements an ordinary linescan edge detector algorithm for detecting contours in a bitmap.
    /// </summary>
    public class FindContours2 : BaseImageFilter
    {
        #region member

        /// <summary>
        /// Allowed difference in the red channel before two pixels count as different; the green
        /// and blue fields below play the same role, and all three are 15 by default.
        /// </summary>
        protected int m_nColorToleranceR = 15;

        protected int m_nColorToleranceG = 15;

        protected int m_nColorToleranceB = 15;

        #endregion

        /// <summary>
        /// Empty constructor.
        /// </summary>
        public FindContours2() : this(15, 15, 15)
        {

        }

        /// <summary>
        /// Sets the three per-channel tolerances used by both comparisons in Execute.
        /// </summary>
        public FindContours2(int _nR, int _nG, int _nB)
        {
            m_nColorToleranceR = _nR;
            m_nColorToleranceG = _nG;
            m_nColorToleranceB = _nB;
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        internal FindContours2(FindContours2 _findContours)
        {
            m_nColorToleranceR = _findContours.m_nColorToleranceR;
            m_nColorToleranceG = _findContours.m_nColorToleranceG;
            m_nColorToleranceB = _findContours.m_nColorToleranceB;
        }

        public int R
        {
            get { return m_nColorToleranceR; }
            set { m_nColorToleranceR = value; }
        }

        public int G
        {
            get { return m_nColorToleranceG; }
            set { m_nColorToleranceG = value; }
        }

        public int B
        {
            get { return m_nColorToleranceB; }
            set { m_nColorToleranceB = value; }
        }

        /// <summary>
        /// Filters an UnsafeBitmap.
        /// </summary>
        /// <param name="_bitmap">Bitmap to filter.</param>
        /// <returns>Filtered Bitmap.</returns>
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            // performance reasons
            UnsafeBitmap bitmap = _bitmap;

            // colorBuf holds pixel (0, 0) followed by every pixel the first pass reads, in scan
            // order, so colorBuf[i - 1] is always the pixel scanned just before the current one.
            List<Color> colorBuf = new List<Color>();
            Dictionary<Point, Color> colorMarkings = new Dictionary<Point, Color>();

            // add first pixel to buffer
            colorBuf.Add(bitmap.GetPixel(0, 0));

            // index of last pixel should be 0
            int i = 1;
            Color tempColor = Color.Transparent;
            Color tempColorUp = Color.Transparent;
            int nWidth = bitmap.Width;
            int nHeight = bitmap.Height;
            for (int y = 1; y < nHeight; y++)
            {
                for (int x = 0; x < nWidth; x++)
                {
                    tempColor = bitmap.GetPixel(x, y);
                    tempColorUp = bitmap.GetPixel(x, y - 1);


                    // buffering the pixels
                    colorMarkings.Add(new Point(x, y), tempColor);
                    colorBuf.Add(tempColor);

                    // Previous pixel in scan order: at x = 0 this is the last pixel of the row
                    // above, and for (0, 1) it is (0, 0).
                    Color tempPixel = colorBuf[i - 1];

                    if (!ColorFunctions.IsInColorTolerance(tempColor, tempPixel, m_nColorToleranceR, m_nColorToleranceG, m_nColorToleranceB))
                    {
                        colorMarkings[new Point(x, y)] = Color.Red;
                    }

                    if (!ColorFunctions.IsInColorTolerance(tempColor, tempColorUp, m_nColorToleranceR, m_nColorToleranceG, m_nColorToleranceB))
                    {
                        // For y > 1 this key was already added one row earlier, so only its value
                        // changes; for y = 1 the indexer creates a row-0 key, which the second
                        // pass never visits. Row-0 keys are only created here and each (x, y) with
                        // y ≥ 1 is added once, so the Add call above never meets a duplicate key.
                        colorMarkings[new Point(x, y - 1)] = Color.Red;
                    }

                    ++i;
                }
            }

            Color tempTarget = Color.Transparent;

            // analyze
            for (int y = 1; y < nHeight; y++)
            {
                for (int x = 0; x < nWidth; x++)
                {
                    tempColor = bitmap.GetPixel(x, y);
                    if (colorMarkings.ContainsKey(new Point(x, y)))
                    {
                        if ((colorMarkings[new Point(x, y)]) != Color.Red)
                        {
                            tempTarget = Color.Black;
                        }
                        else
                        {
                            tempTarget = Color.Red;
                        }
                        bitmap.SetPixel(x, y, tempTarget);
                    }
                    else
                    {
                        // Every position in rows 1 onward was added in the first pass, so this
                        // branch is not expected to run.
                        Debug.Assert(false);
                    }
                }
            }

            return _bitmap;
        }

        /// <summary>
        /// Clones the object.
        /// </summary>
        /// <returns>New FindContours2 object.</returns>
        public override object Clone()
        {
            return new FindContours2(this);
        }
    }
}
