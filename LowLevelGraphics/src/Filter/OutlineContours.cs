/*
 * Reduces filled shapes to per-row contour points, in one of two ways chosen by UseDefaultMode.
 * The default way recolours pixels close to the tolerance colour and finds the leftmost and
 * rightmost pixel in each row that differs from that colour. It then clears the image and marks
 * those two ends. The alternative way walks each row from both sides over a clone, comparing
 * neighbouring pixels, and marks the first strong change from each side. Both write into the given
 * bitmap, and Execute returns that same instance.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace LowLevelGraphics.Filter
{
    public class OutlineContours : BaseForeBackgroundColorFilter
    {
        /// <summary>
        /// Colour given to the contour ends in both methods.
        /// </summary>
        protected Color m_ContourColor = System.Drawing.Color.Blue;
        /// <summary>
        /// Reference colour for the default method: its R/G/B tolerances drive the recolouring
        /// pass, and inequality to it finds the row ends.
        /// </summary>
        protected Color m_ContourToleranceColor = Definitions.White;
        /// <summary>
        /// Per-channel tolerances, read only by the default method's recolouring pass.
        /// </summary>
        protected int m_nRTolerance = 52;
        protected int m_nGTolerance = 52;
        protected int m_nBTolerance = 52;
        /// <summary>
        /// Threshold on DistanceSquared between neighbouring pixels, read only by the alternative
        /// method.
        /// </summary>
        protected int m_nTolerance = 127;
        protected bool m_bDefaultMethod = true;
        /// <summary>
        /// Number of over-threshold neighbour pairs the alternative walks may skip before marking
        /// one; 0 disables skipping.
        /// </summary>
        protected int m_nAllowedErrorCount = 0;

        public OutlineContours() { }

        /// <summary>
        /// Copies the settings of the given filter.
        /// </summary>
        internal OutlineContours(OutlineContours _outlineContours)
        {
            m_nRTolerance = _outlineContours.m_nRTolerance;
            m_nGTolerance = _outlineContours.m_nGTolerance;
            m_nBTolerance = _outlineContours.m_nBTolerance;
            m_nAllowedErrorCount = _outlineContours.m_nAllowedErrorCount;
            m_ColorForeground = _outlineContours.m_ColorForeground;
            m_ColorBackground = _outlineContours.m_ColorBackground;
            m_bDefaultMethod = _outlineContours.m_bDefaultMethod;
            m_nTolerance = _outlineContours.m_nTolerance;
            m_ContourColor = _outlineContours.m_ContourColor;
            m_ContourToleranceColor = _outlineContours.m_ContourToleranceColor;
        }

        public bool UseDefaultMode
        {
            get { return m_bDefaultMethod; }
            set { m_bDefaultMethod = value; }
        }

        public int Tolerance
        {
            get { return m_nTolerance; }
            set { m_nTolerance = value; }
        }

        /// <summary>Does contour detection on shapes in binary image.</summary>
        /// <param name="_bitmap">
        /// unlocked image containing pictures as large filled areas (as binary image), imagetype does not matter
        /// </param>
        /// <returns>in the end a image with colored contours</returns> 
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap bitmap = _bitmap;
            int nHeight = bitmap.Height;
            int nWidth = bitmap.Width;
            int x = 0;
            int y = 0;

            // x and y are passed by ref only as the methods' loop counters; Execute does not read
            // them afterwards.
            if (m_bDefaultMethod)
            {
                DefaultMethod(bitmap, nHeight, nWidth, ref y, ref x);
            }
            else
            {
                AlternativeMethod(_bitmap, bitmap, nHeight, nWidth, ref y, ref x);
            }

            return bitmap;
        }

        private void AlternativeMethod(UnsafeBitmap _bitmap, UnsafeBitmap bitmap, int nHeight, int nWidth, ref int y, ref int x)
        {
            // The left walk starts m_dConstant pixels into the row, truncated to int.
            int nBorderSizeX = (int)m_dConstant;
            Color c = Color.Transparent;
            Color d = Color.Transparent;
            int errorcounter = 0;
            // Neighbours are read from this unchanged clone, so pixels painted during the walks
            // never affect later comparisons.
            UnsafeBitmap bmp_orig = (UnsafeBitmap)_bitmap.Clone();
            int start = 0;
            int end = 0;

            //first deal with it in that way
            for (y = 0; y < nHeight; y = y + 1)
            {
                //parse loop from left
                x = nBorderSizeX;
                while (x < nWidth - 1)
                {
                    // Pairs (x, x + 1) are compared, and the loop stops at x = nWidth - 2, so x +
                    // 1 stays in the row. Pixels passed without a change are painted background.
                    c = bmp_orig.GetPixel(x, y);
                    d = bmp_orig.GetPixel(x + 1, y);

                    if (ColorFunctions.DistanceSquared(c, d) > m_nTolerance)
                    {
                        // With errors allowed, over-threshold pairs are skipped unpainted until
                        // the counter reaches the limit. The counter resets only when a contour
                        // pixel is set, so skips carry over into the next walk and row. E.g. a
                        // limit of 2 marks the third change found.
                        if (m_nAllowedErrorCount > 0 && errorcounter < m_nAllowedErrorCount)
                        {
                            errorcounter++;
                            x++;
                            continue;

                        }
                        errorcounter = 0;
                        _bitmap.SetPixel(x, y, m_ContourColor);
                        start = x;
                        break;
                    }
                    _bitmap.SetPixel(x, y, m_ColorBackground);
                    x = x + 1;
                }

                //parse loop from the right
                x = Math.Min(nWidth - 1 - nBorderSizeX, nWidth - 2);

                // The right walk starts at nWidth - 1 - nBorderSizeX, but no further right than
                // nWidth - 2, so the read at x + 1 stays inside the row.
                while (x > -1)
                {
                    c = bmp_orig.GetPixel(x, y);
                    d = bmp_orig.GetPixel(x + 1, y);

                    if (ColorFunctions.DistanceSquared(c, d) > m_nTolerance)
                    {
                        if (m_nAllowedErrorCount > 0 && errorcounter < m_nAllowedErrorCount)
                        {
                            errorcounter++;
                            x--;
                            continue;
                        }
                        errorcounter = 0;
                        _bitmap.SetPixel(x, y, m_ContourColor);
                        end = x;
                        break;
                    }

                    _bitmap.SetPixel(x, y, m_ColorBackground);

                    x = x - 1;
                }

                // start and end begin at 0 on the first row and -1 after it, so a row whose walks
                // found nothing gets no fill. The fill repaints start + 1 through end - 2, e.g. 4
                // to 8 for start 3 and end 10.
                if (start != -1 && end != -1)
                {
                    for (x = start + 1; x < end - 1; x = x + 1)
                    {
                        _bitmap.SetPixel(x, y, m_ColorBackground);
                    }
                }

                start = -1;
                end = -1;
            }

        }

        private void DefaultMethod(UnsafeBitmap bitmap, int nHeight, int nWidth, ref int y, ref int x)
        {
            Color c = Color.Transparent;
            //differ contour color from both other ones   
            for (y = 0; y < nHeight; y = y + 1)
            {
                for (x = 0; x < nWidth; x = x + 1)
                {
                    c = bitmap.GetPixel(x, y);

                    // Pixels within the R/G/B tolerances of the tolerance colour are turned into
                    // the foreground colour before the row ends are searched.
                    if (ColorFunctions.IsInColorTolerance(c, m_ContourToleranceColor, m_nRTolerance, m_nGTolerance, m_nBTolerance))
                    {
                        bitmap.SetPixel(x, y, m_ColorForeground); //might make it complicated for segmentation
                    }
                }
            }

            int best_start_x = 0;
            int best_end_x = 0;
            List<Range> ranges = new List<Range>();

            //draw contours
            for (y = 0; y < nHeight; y = y + 1)
            {
                best_start_x = -1;
                best_end_x = -1;
                for (x = 0; x < nWidth; x = x + 1)
                {
                    c = bitmap.GetPixel(x, y);
                    // The first matching x is kept, so best_start_x is the leftmost pixel that
                    // differs from the tolerance color.
                    if (c != m_ContourToleranceColor)
                    {
                        best_start_x = x;
                        break;
                    }
                }
                // Scanning down from the right, the first match is the rightmost pixel.
                for (x = nWidth - 1; x > -1; x = x - 1)
                {
                    c = bitmap.GetPixel(x, y);
                    if (c != m_ContourToleranceColor)
                    {
                        best_end_x = x;
                        break;
                    }
                }
                // A row with no matching pixel adds no range.
                if (best_start_x != -1)
                {
                    // Whenever a start is found, the right scan finds at least that same pixel, so
                    // EndX is never below StartX.
                    ranges.Add(new Range(best_start_x, best_end_x, y, m_ContourColor));
                }
            }

            //clear image
            bitmap.Clear();

            //set contour points
            foreach (Range r in ranges)
            {
                // Each stored row gets contour pixels at both ends and background from StartX + 1
                // through EndX - 2; StartX 2 and EndX 8 give contour at 2 and 8 and background at
                // 3 to 6. When both ends coincide, the same pixel is set twice.
                bitmap.SetPixel(r.StartX, r.Y, m_ContourColor);
                bitmap.SetPixel(r.EndX, r.Y, m_ContourColor);
                for (int i = r.StartX + 1; i < r.EndX - 1; i++)
                {
                    bitmap.SetPixel(i, r.Y, m_ColorBackground);
                }
            }
        }

        /// <summary>in default mode the contour color is supposed to be the white one!</summary>
        public Color ContourColor
        {
            get { return m_ContourColor; }
            set { m_ContourColor = value; }
        }

        public Color ContourToleranceColor
        {
            get { return m_ContourToleranceColor; }
            set { m_ContourToleranceColor = value; }
        }

        public int RTolerance
        {
            get { return m_nRTolerance; }
            set { m_nRTolerance = value; }
        }

        public int GTolerance
        {
            get { return m_nGTolerance; }
            set { m_nGTolerance = value; }
        }

        public int BTolerance
        {
            get { return m_nBTolerance; }
            set { m_nBTolerance = value; }
        }

        public override object Clone()
        {
            return new OutlineContours(this);
        }
    }
}
