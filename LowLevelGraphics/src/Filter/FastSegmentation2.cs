/*
 * Segments an image into runs of similar color along rows, columns or both, and paints each run in
 * its average color. Execute picks Horizontal or Vertical; any other mode runs Horizontal and then
 * Vertical on the image Horizontal has just repainted. Each static pass scans one line at a time
 * and groups neighbouring pixels that stay within the per-channel tolerances r, g and b, tested
 * with ColorFunctions.IsInColorTolerance, into Range entries. It then unlocks the bitmap, draws
 * each range as a line and locks it again. It also returns the ranges for each line.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;

#endregion

namespace LowLevelGraphics.Filter
{
    public class FastSegmentation2 : BaseImageFilter
    {
        public FastSegmentation2() : this(FASTSEGMENTATION_MODE.BOTH, 10, 10, 10)
        {
        }

        /// <summary>
        /// Chains to the four-argument constructor with mode BOTH, so the assignments here repeat
        /// values already set.
        /// </summary>
        public FastSegmentation2(int _r, int _g, int _b) : this(FASTSEGMENTATION_MODE.BOTH, _r, _g, _b)
        {
            r = _r;
            g = _g;
            b = _b;
        }

        #region variables

        /// <summary>
        /// r, g and b are per-channel tolerances passed to ColorFunctions.IsInColorTolerance.
        /// </summary>
        protected FASTSEGMENTATION_MODE MODE = FASTSEGMENTATION_MODE.BOTH;
        protected int r = 0;
        protected int g = 0;
        protected int b = 0;

        #endregion

        public FastSegmentation2(FASTSEGMENTATION_MODE _MODE, int _r, int _g, int _b)
        {
            MODE = _MODE;
            r = _r;
            g = _g;
            b = _b;
        }

        internal FastSegmentation2(FastSegmentation2 _fastSegmentation2)
        {
            MODE = _fastSegmentation2.MODE;
            r = _fastSegmentation2.r;
            g = _fastSegmentation2.g;
            b = _fastSegmentation2.b;
        }

        public FASTSEGMENTATION_MODE FastSegmentationMode
        {
            get { return MODE; }
            set { MODE = value; }
        }

        public int R
        {
            get { return r; }
            set { r = value; }
        }

        public int G
        {
            get { return g; }
            set { g = value; }
        }

        public int B
        {
            get { return b; }
            set { b = value; }
        }

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            // The default case covers BOTH and any other value.
            switch (MODE)
            {
                case FASTSEGMENTATION_MODE.HORIZONTAL:
                    FastSegmentation2.Horizontal(_bitmap, r, g, b);
                    break;
                case FASTSEGMENTATION_MODE.VERTICAL:
                    FastSegmentation2.Vertical(_bitmap, r, g, b);
                    break;
                default:
                    FastSegmentation2.Horizontal(_bitmap, r, g, b);
                    // Vertical sees the colors Horizontal has already drawn, not the original
                    // image.
                    FastSegmentation2.Vertical(_bitmap, r, g, b);
                    break;
            }
            return _bitmap;
        }

        public override object Clone()
        {
            return new FastSegmentation2(this);
        }

        public static List<List<Range>> Horizontal(UnsafeBitmap _bitmap, int r, int g, int b)
        {
            UnsafeBitmap bitmap = _bitmap;
            List<List<Range>> Points = new List<List<Range>>();
            List<Color> pixelColor = new List<Color>();
            // pixelColor is seeded here and with each line's first pixel, and is cleared only
            // after a run is recorded. So these seeds are averaged into the next run that is
            // found.
            pixelColor.Add(bitmap.GetPixel(0, 0));
            var cnt = 1;
            var nTempCnt = 0;
            int y = 0;
            int height = bitmap.Height;
            int width = bitmap.Width;
            Color start = Color.Transparent;
            Color end = Color.Transparent;
            for (y = 0; y < height; ++y)
            {
                List<Range> yPoints = new List<Range>();
                pixelColor.Add(bitmap.GetPixel(0, y));
                cnt = 1;
                nTempCnt = 0;
                for (; nTempCnt < width - 1; ++nTempCnt)
                {
                    start = bitmap.GetPixel(nTempCnt, y);
                    // Start and end are the same pixel here, so whether a run opens depends only
                    // on IsInColorTolerance for a color against itself.
                    end = bitmap.GetPixel(nTempCnt, y);
                    int posStart = 0;
                    int posStop = 0;
                    if (ColorFunctions.IsInColorTolerance(start, end, r, g, b))
                    {
                        posStart = nTempCnt;
                        while (ColorFunctions.IsInColorTolerance(start, end, r, g, b))
                        {
                            // end is read before nTempCnt advances, so each test checks the pixel
                            // read on the step before. The first out-of-tolerance pixel is still
                            // added to the average, and the run stops one index past it.
                            end = bitmap.GetPixel(nTempCnt, y);
                            pixelColor.Add(end);
                            nTempCnt = nTempCnt + 1;
                            // Stops at the row's end so the next read stays within the width.
                            if (nTempCnt >= width) break;
                            cnt++;
                        }
                        posStop = nTempCnt;
                        Color avgColor = ColorFunctions.AverageColor(pixelColor);
                        pixelColor.Clear();
                        Range RPoint = new Range(posStart, posStop, y, avgColor);
                        yPoints.Add(RPoint);
                    }
                    ++cnt;
                    // Offsets the loop's ++, so the next run starts where this one stopped.
                    nTempCnt = nTempCnt - 1;
                }
                Points.Add(yPoints);
            }
            // Drawing goes through GDI+ on the underlying Bitmap, so the pixel lock is released
            // while drawing and taken again before returning.
            _bitmap.UnlockImage();
            Graphics g2 = Graphics.FromImage(_bitmap.InternalBitmap);
            for (y = 0; y < Points.Count; ++y)
            {
                List<Range> yPoints = Points[y];
                foreach (Range point in yPoints)
                {
                    // Each range is drawn on row y from StartX to EndX, both inclusive, in its
                    // average color.
                    g2.DrawLine(new Pen(point.Color), point.StartX, y, point.EndX, y);
                }
            }
            _bitmap.LockImage();
            return Points;
        }

        /// <summary>
        /// Mirrors Horizontal down each column, but a run opens only when a pixel and the one below
        /// it are within tolerance.
        /// </summary>
        public static List<List<Range>> Vertical(UnsafeBitmap _bitmap, int r, int g, int b)
        {
            List<List<Range>> Points = new List<List<Range>>();
            List<Color> pixelColor = new List<Color>();
            pixelColor.Add(_bitmap.GetPixel(0, 0));
            var cnt = 1;
            var nTempCnt = 0;
            int height = _bitmap.Height;
            int width = _bitmap.Width;
            for (var x = 0; x < width; x++)
            {
                List<Range> xPoints = new List<Range>();
                pixelColor.Add(_bitmap.GetPixel(x, 0));
                cnt = 1;
                nTempCnt = 0;
                for (; nTempCnt < height - 1; ++nTempCnt)
                {
                    Color start = _bitmap.GetPixel(x, nTempCnt);
                    // Start and end are adjacent pixels in the column.
                    Color end = _bitmap.GetPixel(x, nTempCnt + 1);
                    int posX = 0;
                    int posY = 0;
                    if (ColorFunctions.IsInColorTolerance(start, end, r, g, b))
                    {
                        posX = nTempCnt;
                        while (ColorFunctions.IsInColorTolerance(start, end, r, g, b))
                        {
                            end = _bitmap.GetPixel(x, nTempCnt);
                            pixelColor.Add(end);
                            nTempCnt = nTempCnt + 1;
                            // Stops at the column's end so the next read stays within the height.
                            if (nTempCnt >= _bitmap.Height) break;
                            cnt++;
                        }
                        posY = nTempCnt;
                        Color avgColor = ColorFunctions.AverageColor(pixelColor);
                        pixelColor.Clear();
                        Range RPoint = new Range(posX, posY, x, avgColor);
                        xPoints.Add(RPoint);
                        // Offsets the loop's ++, so the next run starts where this one stopped.
                        nTempCnt = nTempCnt - 1;
                    }
                    ++cnt;
                }
                Points.Add(xPoints);
            }
            _bitmap.UnlockImage();
            Graphics g2 = Graphics.FromImage(_bitmap.InternalBitmap);
            for (var x = 0; x < Points.Count; ++x)
            {
                List<Range> xPoints = Points[x];
                foreach (Range point in xPoints)
                {
                    // In this pass StartX and EndX hold row indices, because Range was filled with
                    // the run's start and stop rows and the column index as third argument.
                    g2.DrawLine(new Pen(point.Color), x, point.StartX, x, point.EndX);
                }
            }
            _bitmap.LockImage();
            return Points;
        }
    }
}
