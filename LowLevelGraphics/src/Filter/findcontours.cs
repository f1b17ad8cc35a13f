/*
 * Marks colour edges in a bitmap in place, painting edge pixels with the foreground colour and all
 * others with the background colour, row by row. Each pixel is compared with the pixel read just
 * before it in scan order, using the configurable per-channel tolerances, and with the pixel above
 * it, using a fixed tolerance of 15. aColor caches every pixel as first read, so comparisons still
 * see source colours after earlier rows have been repainted.
 */
using System.Collections.Generic;
using System.Drawing;


namespace LowLevelGraphics.Filter
{
    public class FindContours : BaseForeBackgroundColorFilter
    {
        /// <summary>
        /// By default red edges are drawn on black with a tolerance of 15 per channel.
        /// </summary>
        public FindContours() : this(Color.Red, Color.Black, 15, 15, 15) { }

        public FindContours(Color _colorFront, Color _colorBack, int nTolerance) : this(_colorFront, _colorBack, nTolerance, nTolerance, nTolerance) { }

        protected int m_nToleranceR = 15;
        protected int m_nToleranceG = 15;
        protected int m_nToleranceB = 15;

        public FindContours(Color _colorFront, Color _colorBack, int nToleranceR, int nToleranceG, int nToleranceB)
        {
            m_ColorForeground = _colorFront;
            m_ColorBackground = _colorBack;
            m_nToleranceR = nToleranceR;
            m_nToleranceG = nToleranceG;
            m_nToleranceB = nToleranceB;
        }

        internal FindContours(FindContours _findContours)
        {
            m_ColorForeground = _findContours.m_ColorForeground;
            m_ColorBackground = _findContours.m_ColorBackground;
            m_nToleranceR = _findContours.m_nToleranceR;
            m_nToleranceG = _findContours.m_nToleranceG;
            m_nToleranceB = _findContours.m_nToleranceB;
        }

        public int R
        {
            get { return m_nToleranceR; }
            set { m_nToleranceR = value; }
        }

        public int G
        {
            get { return m_nToleranceG; }
            set { m_nToleranceG = value; }
        }

        public int B
        {
            get { return m_nToleranceB; }
            set { m_nToleranceB = value; }
        }
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap tmp = _bitmap;

            List<Color> aColor = new List<Color>();
            Dictionary<Point, Color> table = new Dictionary<Point, Color>();
            // The (0,0) seed lines aColor up with nIndex: the pixel read while nIndex has a value
            // is stored at that index.
            aColor.Add(tmp.GetPixel(0, 0));
            int nIndex = 1;

            Color targetColor = Color.Transparent;
            Color currentColor = Color.Transparent;
            Color curSetColor = Color.Transparent;

            int nHeigth = _bitmap.Height;
            int nWidth = _bitmap.Width;

            int x = 0, y = 0;

            // Starts at row 1 because each pixel is compared with the one above, so row 0 is only
            // rewritten where a contour mark is set from row 1.
            for (y = 1; y < nHeigth; y++)
            {
                // The table is cleared per row; marks for row y - 1 are painted directly into the
                // bitmap.
                table.Clear();
                for (x = 0; x < nWidth; x++)
                {
                    currentColor = tmp.GetPixel(x, y);
                    table.Add(new Point(x, y), currentColor);
                    aColor.Add(currentColor);
                    // The previous entry is the left neighbour, except at x = 0, where it is the
                    // last pixel of the row above, or pixel (0,0) for row 1.
                    targetColor = aColor[nIndex - 1];

                    if (!ColorFunctions.IsInColorTolerance(currentColor, targetColor, m_nToleranceR, m_nToleranceG, m_nToleranceB))
                    {
                        // Color.Red serves as a marker in the table; the second loop turns marked
                        // entries into the foreground colour.
                        table[new Point(x, y)] = Color.Red;
                    }

                    // aColor[nIndex - nWidth] is the cached original pixel directly above; for row
                    // 1 the bitmap is read instead, since row 0 at position x has not been written
                    // yet.
                    if (!ColorFunctions.IsInColorTolerance(currentColor, y > 1 ? aColor[nIndex - nWidth] : tmp.GetPixel(x, y - 1), 15, 15, 15))
                    {
                        // A vertical change marks the pixel above, overwriting the colour painted
                        // into that row by the previous row's second loop.
                        tmp.SetPixel(x, y - 1, m_ColorForeground);
                    }
                    nIndex++;
                }

                for (x = 0; x < tmp.Width; x++)
                {
                    if (table[new Point(x, y)] != Color.Red)
                    {
                        curSetColor = m_ColorBackground;
                    }
                    else
                    {
                        curSetColor = m_ColorForeground;
                    }

                    tmp.SetPixel(x, y, curSetColor);


                    // Each step writes position x and its mirror from the right end, using the
                    // same table rule for both.
                    int rightIndex = tmp.Width - 1 - x;
                    if (table[new Point(rightIndex, y)] != Color.Red)
                    {
                        curSetColor = m_ColorBackground;
                    }
                    else
                    {
                        curSetColor = m_ColorForeground;
                    }

                    tmp.SetPixel(rightIndex, y, curSetColor);
                }
            }

            return _bitmap;
        }

        public override object Clone()
        {
            return new FindContours(this);
        }
    }
}
