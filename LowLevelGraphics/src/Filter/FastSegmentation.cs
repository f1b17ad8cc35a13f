/*
 * Segments a bitmap into runs of similar colour along rows, columns or both, and paints each run
 * with the average of the colours collected for it. Horizontal and Vertical are static and can be
 * called directly; each returns one list of Range per scanned row or column and writes into the
 * bitmap before returning. Execute picks them by mode, and in the combined case Vertical reads
 * what Horizontal has just painted. Similarity means ColorFunctions.Distance2 is at most the
 * threshold.
 */
using System;
using System.Collections.Generic;
using System.Drawing;


namespace LowLevelGraphics.Filter
{
    public class FastSegmentation : BaseImageFilter
    {
        /// <summary>
        /// Selects HORIZONTAL with threshold 10, replacing the BOTH set by the field initializer.
        /// </summary>
        public FastSegmentation() : this(FASTSEGMENTATION_MODE.HORIZONTAL, 10) { }

        protected FASTSEGMENTATION_MODE MODE = FASTSEGMENTATION_MODE.BOTH;

        protected int m_nThreshold = 0;

        public FastSegmentation(FASTSEGMENTATION_MODE _MODE, int _nThreshold)
        {
            this.MODE = _MODE;

            m_nThreshold = _nThreshold;
        }

        internal FastSegmentation(FastSegmentation _fastSegmentation)
        {
            this.MODE = _fastSegmentation.MODE;
            m_nThreshold = _fastSegmentation.m_nThreshold;
        }

        public FASTSEGMENTATION_MODE Mode
        {
            get { return this.MODE; }
            set { this.MODE = value; }
        }

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            // BOTH and any other value reach the default branch, which runs Horizontal before
            // Vertical; the returned lists are discarded here.
            switch (this.MODE)
            {
                case FASTSEGMENTATION_MODE.HORIZONTAL:
                    Horizontal(_bitmap, m_nThreshold);
                    break;
                case FASTSEGMENTATION_MODE.VERTICAL:
                    Vertical(_bitmap, m_nThreshold);
                    break;
                default:
                    Horizontal(_bitmap, m_nThreshold);
                    Vertical(_bitmap, m_nThreshold);
                    break;
            }

            return _bitmap;
        }

        public static List<List<Range>> Horizontal(UnsafeBitmap _bitmap, int _nThreshold)
        {
            UnsafeBitmap tmp = _bitmap;

            List<List<Range>> aList = new List<List<Range>>();

            List<Color> aColor = new List<Color>();

            // aColor is cleared only after a run is recorded, so a run's average also includes
            // this (0,0) pixel and the first-column pixels added at each row start since the last
            // run.
            aColor.Add(tmp.GetPixel(0, 0));

            int xIndex = 1, x2 = 0, y = 0;

            Color colorLeft = Color.Transparent;
            Color colorRight = Color.Transparent;

            int nHeigth = _bitmap.Height;
            int nWidth = _bitmap.Width;

            Color tmpColor = Color.Transparent;

            // Row 0 is not scanned, so aList[0] belongs to row 1.
            for (y = 1; y < nHeigth; y++)
            {
                List<Range> aRange = new List<Range>();
                aColor.Add(tmp.GetPixel(0, y));
                xIndex = 1;
                x2 = 0;

                for (; x2 < nWidth - 1; x2++)
                {
                    colorLeft = tmp.GetPixel(x2, y);
                    // x2 advances here and again in the for statement, so pixels are compared in
                    // pairs (0,1), (2,3) and so on, until a run moves x2.
                    x2++;
                    colorRight = tmp.GetPixel(x2, y);
                    int nStart = 0;
                    int nEnd = 0;

                    if (ColorFunctions.Distance2(colorLeft, colorRight) <= _nThreshold)
                    {
                        nStart = x2;
                        // colorLeft stays fixed at the pair's left pixel, so the run continues
                        // while each new pixel is within the threshold of that pixel, not of its
                        // neighbour.
                        while (ColorFunctions.Distance2(colorLeft, colorRight) <= _nThreshold)
                        {
                            if (x2 >= nWidth - 1)
                                break;

                            colorRight = tmp.GetPixel(x2, y);
                            aColor.Add(colorRight);
                            xIndex++;
                            x2++;
                        }
                        // Trace for a uniform row of width 6: the run starts at 1, the loop stops
                        // when x2 reaches 5, and this step back makes the range 1 to 4.
                        x2--;
                        nEnd = x2;

                        tmpColor = ColorFunctions.AverageColor(aColor);
                        aColor.Clear();

                        Range range = new Range(nStart, nEnd, y, tmpColor);
                        aRange.Add(range);
                    }

                    xIndex++;
                }

                aList.Add(aRange);
            }

            List<Range> rang = null;
            y = 0;
            for (; y < aList.Count; y++)
            {
                rang = aList[y];
                foreach (Range currentRange in rang)
                {
                    // The y + 1 undoes the offset from starting at row 1.
                    for (int i = currentRange.StartX; i <= currentRange.EndX; i++)
                        _bitmap.SetPixel(i, y + 1, currentRange.Color);
                }
            }

            return aList;
        }

        public static List<List<Range>> Vertical(UnsafeBitmap _bitmap, int _nThreshold)
        {
            UnsafeBitmap tmp = _bitmap;

            List<List<Range>> aList = new List<List<Range>>();

            List<Color> aColor = new List<Color>();

            aColor.Add(tmp.GetPixel(0, 0));

            int xIndex = 1, x = 0, y = 0;

            int nHeigth = _bitmap.Height;
            int nWidth = _bitmap.Width;

            Color colorLeft = Color.Transparent;
            Color colorRight = Color.Transparent;

            for (x = 0; x < nWidth; x++)
            {
                List<Range> aRange = new List<Range>();
                aColor.Add(tmp.GetPixel(x, 0));
                xIndex = 1;
                y = 0;

                for (; y < nHeigth - 1; y++)
                {
                    colorLeft = tmp.GetPixel(x, y);
                    y++;
                    colorRight = tmp.GetPixel(x, y);
                    int nStart = 0;
                    int nEnd = 0;

                    if (ColorFunctions.Distance2(colorLeft, colorRight) <= _nThreshold)
                    {
                        // In the vertical pass the Range's StartX and EndX hold row numbers and
                        // its third argument holds the column.
                        nStart = y;
                        while (ColorFunctions.Distance2(colorLeft, colorRight) <= _nThreshold)
                        {
                            colorRight = tmp.GetPixel(x, y);
                            aColor.Add(colorRight);
                            y++;
                            // The run stops at the bottom edge without stepping back, so nEnd can
                            // equal the height; this is why painting below also checks i <
                            // nHeigth.
                            if (y >= _bitmap.Height)
                                break;
                            xIndex++;
                        }

                        nEnd = y;

                        Color tmpColor = ColorFunctions.AverageColor(aColor);
                        aColor.Clear();

                        Range range = new Range(nStart, nEnd, x, tmpColor);
                        aRange.Add(range);
                    }

                    xIndex++;
                }
                aList.Add(aRange);
            }

            List<Range> rang = null;
            for (x = 0; x < aList.Count; x++)
            {
                rang = aList[x];
                foreach (Range currentRange in rang)
                {
                    for (int i = currentRange.StartX; i <= currentRange.EndX && i < nHeigth; i++)
                        _bitmap.SetPixel(x, i, currentRange.Color);
                }
            }

            return aList;
        }

        public override object Clone()
        {
            return new FastSegmentation(this);
        }
    }
}
