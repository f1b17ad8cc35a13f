/*
 * Splits a bitmap into objects in two passes. Extract first cuts each row into runs of
 * neighbouring pixels whose color distance stays within the threshold, storing each run as a Range
 * with its row and middle color. It then chains ranges that follow each other in scan order and
 * intersect or touch into BitmapObjects, computing contours for those with more than one range.
 * ProcessingMode, set before Extract, swaps the plain color distance for a per-mode calculation.
 * Ranges and ObjectsAsList hold the last results, and PaintObject draws an object back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LowLevelGraphics;
using LowLevelGraphics.Filter;
using System.Drawing.Imaging;

namespace LowLevelGraphics
{
    /// <summary>
    /// Object extractor class
    /// </summary>
    public class ObjectExtractor : IExtractor
    {

        /// <summary>
        /// Uses a threshold of 3 and keeps the dominant color; every constructor ends in the
        /// three-argument one, so the field default of 15 is always replaced.
        /// </summary>
        public ObjectExtractor(Bitmap _bitmap)
            : this(_bitmap, 3)
        {

        }
        public ObjectExtractor(Bitmap _bitmap, int _nThreshold)
            : this(_bitmap, _nThreshold, false)
        {
        }

        /// <summary>
        /// Extract reads this once at its start, so it must be set before calling Extract; any
        /// value other than DEFAULT selects an entry of Definitions.ColorCalculationDictionary.
        /// </summary>
        public EXPERIMENTAL1 ProcessingMode
        {
            get
            {
                return m_Processing_mode;
            }
            set
            {
                m_Processing_mode = value;
            }
        }

        /// <summary>
        /// Results of the last Extract; both start empty and are replaced, not merged, by each
        /// call.
        /// </summary>
        private List<BitmapObject> m_aObject = new List<BitmapObject>();
        private List<Range> m_aRange = new List<Range>();
        private UnsafeBitmap m_Bitmap = null;
        private int m_nHeight = -1;
        private int m_nWidth = -1;
        private bool m_bExcludeDominantColor = false;

        private EXPERIMENTAL1 m_Processing_mode = EXPERIMENTAL1.DEFAULT;
        private int m_nThreshold = 15;
        /// <summary>
        /// Object extractor constructor
        /// </summary>
        /// <param name="_bitmap">The bitmap from which the objects will be extraceted.</param>
        /// <param name="_nThreshold"></param>
        /// <param name="_bExcludeDominantColor"></param>
        public ObjectExtractor(Bitmap _bitmap, int _nThreshold, bool _bExcludeDominantColor)
        {
            // Width and height come from the original Bitmap and bound the scan loops of Extract.
            m_Bitmap = (UnsafeBitmap)_bitmap;
            m_nThreshold = _nThreshold;
            m_bExcludeDominantColor = _bExcludeDominantColor;
            m_nWidth = _bitmap.Width;
            m_nHeight = _bitmap.Height;
        }

        public Bitmap Bitmap
        {
            get
            {
                Bitmap bitmap = m_Bitmap.InternalBitmap;
                return bitmap;
            }
        }

        public List<Range> Ranges
        {
            get
            {
                return m_aRange;
            }
        }

        public List<BitmapObject> Extract()
        {
            System.Drawing.Color colorBackGround = Color.Transparent;
            ColorCalculation calculation = null;
            if (m_Processing_mode != EXPERIMENTAL1.DEFAULT)
            {
                calculation = Definitions.ColorCalculationDictionary[m_Processing_mode];
            }
            if (m_bExcludeDominantColor)
            {
                // Pixels equal to this color end any open run and never start one, so a uniform
                // background yields no ranges.
                colorBackGround = ColorFunctions.GetDominantColor(m_Bitmap);
            }
            UnsafeBitmap bitmap = m_Bitmap;
            Color colorLast = Color.Transparent;
            Color color = Color.Transparent;
            bool bFirstMatch = false;
            int Startpos = -1, Endpos = -1, y = 0, x = 0, nIndex = 0;

            // Seeding both colors with pixel (0,0) makes the first comparison a pixel with itself,
            // distance 0, so a run opens at once unless that pixel is the excluded background.
            colorLast = bitmap.GetPixel(x, y);
            color = bitmap.GetPixel(x, y);

            List<BitmapObject> aOpenObjects = new List<BitmapObject>();
            List<Range> aAllRanges = new List<Range>();
            Range rTmp;
            double dbl = -1;
            // The threshold is squared so it can be compared with squared distances without a
            // root: with threshold 3 the limit is 9, a squared distance of 9 keeps or opens a run
            // and 10 ends it.
            int nThreshold15Square = m_nThreshold * m_nThreshold;
            bool bObjectFound = false;
            Color clrRangeColor = Color.Transparent;
            for (y = 0; y < m_nHeight; y++)
            {
                // Runs are reset at each row start; a run still open at the right edge was stored
                // at the end of the previous row.
                bObjectFound = false;
                for (x = 0; x < m_nWidth; x++)
                {
                    // color is not reset between rows, so the first pixel of each row is compared
                    // with the last pixel of the row above.
                    colorLast = color;
                    color = bitmap.GetPixel(x, y);
                    // Outside DEFAULT mode the distance is the difference of the calculation's
                    // values, squared: values 10 and 14 give 16, which ends a run at threshold 3.
                    dbl = calculation == null ? ColorFunctions.DistanceSquared(colorLast, color) : Math.Pow(CalcDistance(calculation, ref colorLast, ref color), 2);
                    if (color == colorBackGround && m_bExcludeDominantColor)
                    {
                        if (bObjectFound)
                        {
                            Endpos = x;
                            // The range color is sampled at its middle: Startpos 4 and Endpos 10
                            // give pixel 7.
                            clrRangeColor = bitmap.GetPixel(Startpos + (Endpos - Startpos) / 2, y);
                            rTmp = new Range(Startpos, Endpos, y, clrRangeColor);
                            aAllRanges.Add(rTmp);
                        }
                        bObjectFound = false;
                    }
                    else
                        if (bObjectFound && dbl > nThreshold15Square)
                    {
                        // A step above the threshold closes the run; its end is the differing
                        // pixel, which DrawRange treats as exclusive.
                        bObjectFound = false;
                        Endpos = x;
                        clrRangeColor = bitmap.GetPixel(Startpos + (Endpos - Startpos) / 2, y);
                        rTmp = new Range(Startpos, Endpos, y, clrRangeColor);
                        aAllRanges.Add(rTmp);
                    }
                    else
                        if (!bObjectFound && dbl <= nThreshold15Square)
                    {
                        // A small step means this pixel and its left neighbour belong together, so
                        // the run starts one pixel back.
                        bObjectFound = true;
                        Startpos = x - 1;
                    }
                }
                if (bObjectFound)
                {
                    // A run reaching the right edge ends at the width, one past the last column.
                    Endpos = m_nWidth;
                    clrRangeColor = bitmap.GetPixel(Startpos + (Endpos - Startpos) / 2, y);
                    rTmp = new Range(Startpos, Endpos, y, clrRangeColor);
                    aAllRanges.Add(rTmp);
                }
            }
            m_aRange = aAllRanges;
            bFirstMatch = false;
            BitmapObject bo = null;
            // Only ranges adjacent in scan order are compared: neighbours on one row, or the last
            // range of a row and the first of the next. Trace with A and B touching, B and C
            // touching, C and D not: nIndex 1 starts an object with A, the inner loop adds B and C
            // and stops at nIndex 3, and the outer increment resumes with the pair D and E. A
            // range that touches neither neighbour joins no object.
            for (nIndex = 1; nIndex < aAllRanges.Count; nIndex++)
            {
                if (nIndex > aAllRanges.Count) break;
                Range range1 = aAllRanges[nIndex - 1];
                Range range2 = aAllRanges[nIndex];
                if (range1.IntersectsOrTouches(range2))
                {
                    bFirstMatch = true;
                    bo = new BitmapObject();
                    // The object starts with the first range of a matched pair; the loop below
                    // adds the second.
                    bo.Ranges.Add(range1);
                }
                // Its first pass re-tests the pair just matched and adds range2; each later pass
                // advances nIndex and extends the object while the next pair still touches.
                while (bFirstMatch)
                {
                    if (nIndex > aAllRanges.Count - 1) break;
                    range1 = aAllRanges[nIndex - 1];
                    range2 = aAllRanges[nIndex];
                    if (!range2.IntersectsOrTouches(range1))
                    {
                        bFirstMatch = false;
                        break;
                    }
                    bFirstMatch = true;
                    bo.Ranges.Add(range2);
                    nIndex += 1;
                }
                // bo is cleared once added, so each object is added only once.
                if (bo != null)
                {
                    aOpenObjects.Add(bo);
                    bo = null;
                }
                bFirstMatch = false;
            }
            foreach (BitmapObject _bitmapObject in aOpenObjects)
            {
                if (_bitmapObject.Ranges.Count > 1)
                {
                    _bitmapObject.CalculateContours();
                }
            }
            // The bitmap is unlocked only after the last pixel read of both passes.
            bitmap.UnlockImage();
            m_aObject = aOpenObjects;
            return aOpenObjects;
        }


        /// <summary>
        /// Marks a range in green from StartX up to but not including EndX on row Y.
        /// </summary>
        private static void DrawRange(UnsafeBitmap _bitmap, Range _range)
        {
            for (int x = _range.StartX; x < _range.EndX; x++)
            {
                _bitmap.SetPixel(x, _range.Y, Color.Green);
            }
        }

        /// <summary>
        /// Extract calls this only when a calculation was looked up, that is outside DEFAULT mode,
        /// where it returns the absolute difference of the calculation applied to each color.
        /// </summary>
        private float CalcDistance(ColorCalculation calculation, ref Color colorLast, ref Color color)
        {
            float fltDistance = m_Processing_mode == EXPERIMENTAL1.DEFAULT ? ColorFunctions.Distance(color, colorLast) : Math.Abs(calculation(color) - calculation(colorLast));
            return fltDistance;
        }

        public List<BitmapObject> ObjectsAsList
        {
            get
            {
                return m_aObject;
            }
        }

        public void PaintObject(BitmapObject _bitmapObject)
        {
            // Draws onto the extractor's own bitmap and fills the object's ranges.
            PaintObject(null, _bitmapObject, Definitions.White, true, true, true);
        }

        public void PaintObject(Graphics g, BitmapObject _bitmapObject, Color? _color, bool _bFill, bool _bCloseFirstAndLastLines, bool _bDrawLines)
        {
            // Without a Graphics, drawing goes into the internal bitmap, changing the pixels a
            // later Extract would read.
            if (g == null) g = Graphics.FromImage(m_Bitmap.InternalBitmap);
            Color? clr = _color;
            if (_color.HasValue)
            {
                clr = _color;
            }
            else
            {
                // With no color given, the outline color is the inverse of the first range's
                // color: (200, 50, 0) becomes (55, 205, 255).
                clr = _bitmapObject.Ranges[0].Color;
                clr = Color.FromArgb(255 - clr.Value.R, 255 - clr.Value.G, 255 - clr.Value.B);
            }
            if (_bFill)
            {
                // Filling ignores the chosen color: each range is drawn as a horizontal line in
                // its own sampled color.
                foreach (Range r in _bitmapObject.Ranges)
                {
                    g.DrawLine(new Pen(new SolidBrush(r.Color), 1), r.StartX, r.Y, r.EndX, r.Y);
                }
            }
            else
            {
                // Joins the first two and the last two contour points with lines, then marks each
                // point as a single pixel.
                if (_bCloseFirstAndLastLines)
                {
                    if (_bitmapObject.Points.Count >= 2)
                    {
                        Point pA, pB, pC, pD;
                        pA = _bitmapObject.Points[0];
                        pB = _bitmapObject.Points[1];
                        pC = _bitmapObject.Points[_bitmapObject.Points.Count - 2];
                        pD = _bitmapObject.Points[_bitmapObject.Points.Count - 1];

                        g.DrawLine(new Pen(new SolidBrush(clr.Value), 1), pA.X, pA.Y, pB.X, pB.Y);
                        g.DrawLine(new Pen(new SolidBrush(clr.Value), 1), pC.X, pC.Y, pD.X, pD.Y);
                    }
                }
                foreach (Point po in _bitmapObject.Points)
                {
                    g.FillRectangle(new SolidBrush(clr.Value), new Rectangle(po.X, po.Y, 1, 1));
                }
            }
        }
    }
}
