using System;
using System.Collections.Generic;
using System.Drawing;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Recognizes corners of the given image.
    /// </summary>
    public class Corner : BaseForeBackgroundColorFilter, ICornerFinder
    {
        protected int m_nThreshold = 10;
        protected bool m_bMax = false;
        protected List<Point> m_aPoint = new List<Point>();
        public Corner()
            : this(10, false)
        {
        }

        public Corner(int _nThreshold, bool _bMax)
        {
            m_nThreshold = _nThreshold;
            m_bMax = _bMax;
        }

        internal Corner(Corner _corner)
        {
            m_nThreshold = _corner.m_nThreshold;
            m_bMax = _corner.m_bMax;
        }

        /// <summary>
        /// Gets the points of the recognized corners.
        /// </summary>
        public List<Point> Points
        {
            get { return m_aPoint; }
        }

        /// <summary>
        /// Sets or gets the threshold value.
        /// </summary>
        public int Threshold
        {
            get { return m_nThreshold; }
            set { m_nThreshold = value; }
        }

        /// <summary>
        /// Sets or gets the 'Max' value, which looks for the difference in inside and outside of the surrounding pixels.
        /// </summary>
        public bool Max
        {
            get { return m_bMax; }
            set { m_bMax = value; }
        }

        /// <summary>
        /// Executes the filter on a given bitmap.
        /// </summary>
        /// <param name="_bitmap">The bitmap to filter.</param>
        /// <returns>The converted bitmap, recognized corners are red points.</returns>
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap UnsafeInputImage = _bitmap;
            // Neighbours are read from this copy, so the marks written below are not compared.
            UnsafeBitmap bitmapCloned = (UnsafeBitmap)_bitmap.Clone();
            // Offsets of the 8 neighbours, indexed 0 to 7.
            List<Point> pl = Definitions.EnvironmentPointList;
            int[] colResult = new int[8];
            Color[] col8 = new Color[8];
            int nTemp = 0;
            Graphics graphics = Graphics.FromImage((Image)_bitmap.InternalBitmap);
            int y = 0;
            int x = 0;
            Color colorSrc = Color.Transparent;
            int nWidth = UnsafeInputImage.Width;
            int nHeight = UnsafeInputImage.Height;
            // Border pixels are skipped because they lack a full neighbourhood.
            for (y = 1; y < nHeight - 1; y++)
            {
                for (x = 1; x < nWidth - 1; x++)
                {
                    colorSrc = UnsafeInputImage.GetPixel(x, y);
                    for (int i = 0; i < 8; i++)
                    {
                        col8[i] = bitmapCloned.GetPixel(x + pl[i].X, y + pl[i].Y);
                        // Distance from the center pixel to each neighbour; after sorting, index 0
                        // is the nearest and index 7 the farthest.
                        colResult[i] = (int)ColorFunctions.Distance2(colorSrc, col8[i]);

                    }
                    Array.Sort(colResult);

                    // With Max set, the smallest distance must pass the threshold, so every
                    // neighbour has to differ; otherwise one differing neighbour is enough.
                    nTemp = m_bMax ? colResult[0] : colResult[colResult.Length - 1];

                    if (nTemp > m_nThreshold)
                    {
                        // Points collect across calls to Execute; the list is not cleared here.
                        m_aPoint.Add(new Point(x, y));
                        graphics.DrawRectangle(Pens.Red, x, y, 3, 3);
                        UnsafeInputImage.SetPixel(x, y, m_ColorForeground);
                    }
                    else
                    {
                        UnsafeInputImage.SetPixel(x, y, m_ColorBackground);
                    }
                }
            }

            return UnsafeInputImage;
        }

        public override object Clone()
        {
            return new Corner(this);
        }
    }
}
