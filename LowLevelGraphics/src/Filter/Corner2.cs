/*
 * Marks corner-like pixels by looking at the ring of neighbours around each interior pixel.
 * Execute measures the color distance between each pair of consecutive ring neighbours and passes
 * those distances to IsEdgeCandidate, which turns them into a string of '1' and '0' flags and
 * tests its pattern. With Integrate on, each pixel is set to the foreground or background color as
 * it is scanned. Otherwise the hits are gathered in Points, the image is filled with background
 * and only those points are painted foreground.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;

#endregion

namespace LowLevelGraphics.Filter
{
    public class Corner2 : BaseForeBackgroundColorFilter, ICornerFinder
    {
        /// <summary>
        /// By default Integrate is off, so hits are collected in Points before anything is drawn.
        /// </summary>
        public Corner2() : this(false)
        {
        }

        #region variables

        protected bool m_bIntegrate = false;

        /// <summary>
        /// Cleared at the start of each Execute, so it holds the hits of the latest run only.
        /// </summary>
        protected List<Point> m_aPoint = new List<Point>();

        #endregion

        public Corner2(bool _bIntegrate)
        {
            m_bIntegrate = _bIntegrate;
        }

        /// <summary>
        /// The clone copies only the Integrate flag; it gets its own empty point list.
        /// </summary>
        internal Corner2(Corner2 _corner2)
        {
            m_bIntegrate = _corner2.m_bIntegrate;
        }

        public bool Integrate
        {
            get { return m_bIntegrate; }
            set { m_bIntegrate = value; }
        }

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            List<Point> aPoint = Definitions.EnvironmentPointListClockwise;
            UnsafeBitmap bitmap = _bitmap;
            Color[] c = new Color[8];
            int[] T = new int[8];
            int e = 0;
            int f = 0;
            int y = 0;
            int x = 0;
            int z = 0;
            Color col1 = Color.Transparent;
            int height = bitmap.Height;
            int width = bitmap.Width;
            m_aPoint.Clear();
            // A one-pixel border is skipped so every neighbour offset stays inside the image.
            for (y = 1; y < height - 1; y++)
                for (x = 1; x < width - 1; x++)
                {
                    col1 = bitmap.GetPixel(x, y);
                    // c[0] and c[7] are read from the image before the ring distances are computed.
                    c[0] = bitmap.GetPixel(x + aPoint[0].X, y + aPoint[0].Y);
                    c[7] = bitmap.GetPixel(x + aPoint[7].X, y + aPoint[7].Y);
                    // T[0] closes the ring with the distance from the last neighbour to the first;
                    // T[z] is the distance from c[z-1] to c[z].
                    T[0] = ColorFunctions.Distance(c[7], c[0]); //startwert
                    for (z = 1; z < 8; z++) //Gültig für aPoint.Count == 8
                    {
                        c[z] = bitmap.GetPixel(x + aPoint[z].X, y + aPoint[z].Y);
                        T[z] = ColorFunctions.Distance(c[z - 1], c[z]);
                    }


                    bool isEdgeCandidate = IsEdgeCandidate(T);
                    // With Integrate on, results go straight into the image being scanned, so
                    // later neighbourhoods can read pixels that are already marked.
                    if (m_bIntegrate)
                    {
                        bitmap.SetPixel(x, y, isEdgeCandidate ? m_ColorForeground : m_ColorBackground);
                    }
                    else
                    {
                        if (isEdgeCandidate)
                        {
                            m_aPoint.Add(new Point(x, y));
                        }
                    }
                }

            if (!m_bIntegrate)
            {
                // The fill starts at row 1 and column 1, so row 0 and column 0 keep their pixels.
                for (y = 1; y < height; y++)
                    for (x = 1; x < width; x++)
                    {
                        bitmap.SetPixel(x, y, m_ColorBackground);
                    }
                // m_aPoint holds only the points found in this run.
                for (z = 0; z < m_aPoint.Count; z++)
                {
                    bitmap.SetPixel(m_aPoint[z].X, m_aPoint[z].Y, m_ColorForeground);
                }
            }

            return _bitmap;
        }

        /// <summary>
        /// Adds up all elements and returns 0 for an empty array.
        /// </summary>
        protected int Sum(int[] aSum)
        {
            int nSum = 0;
            foreach (int i in aSum)
            {
                nSum = nSum + i;
            }
            return nSum;
        }

        protected int CountChar(string _sString, char _chChar)
        {
            int nCounter = 0;
            foreach (char nChar in _sString)
            {
                if (nChar == _chChar)
                    nCounter++;
            }
            return nCounter;
        }

        /// <summary>
        /// Flags start at index 1: a step gets '1' when it is above 0 and within 100 of the
        /// previous step, which gives seven flags for eight distances. With seven flags, more than
        /// three zeros leaves at most three ones, and "111" needs three in a row. So the test
        /// passes only for exactly one run of three, such as "0011100", and fails for "1110111".
        /// </summary>
        protected bool IsEdgeCandidate(int[] aSum)
        {
            bool isEdgeCandidate = false;
            int nCounter = 0;
            if (aSum[0] > 0)
                nCounter++;
            string sString = String.Empty;
            int x = 0;
            int nLength = aSum.Length;
            for (x = 1; x < nLength; x++)
            {
                if (Math.Abs(aSum[x] - aSum[x - 1]) < 100 && aSum[x] > 0)
                {
                    sString += "1";
                }
                else
                {
                    sString += "0";
                }
            }
            return sString.Contains("111") && CountChar(sString, '1') < 7 && CountChar(sString, '0') > 3;
        }

        public override object Clone()
        {
            return new Corner2(this);
        }

        /// <summary>
        /// Returns the live list, which the next Execute clears and refills.
        /// </summary>
        public List<Point> Points
        {
            get { return m_aPoint; }
        }
    }
}
