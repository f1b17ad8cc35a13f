/*
 * Finds, in every row of a bitmap, where the colours first depart from a running average, scanning
 * once from the right edge and once from the left. Pixels are read from a copy reduced by
 * RoundColors(10), while lines are drawn onto the bitmap itself through a Graphics object. Each
 * departure becomes a Range stored in Ranges and also in RightRanges or LeftRanges by scan
 * direction, and the lists are emptied on every call, so they describe only the latest Execute. A
 * transparent replace colour turns drawing off but still fills the lists.
 */
using System.Collections.Generic;
using System.Drawing;


namespace LowLevelGraphics.Filter
{
    public class EstimateBoundingBox : BaseImageFilter
    {
        /// <summary>
        /// Holds the ranges of both scan directions in the order found; RightRanges and LeftRanges
        /// hold the same Range objects split by direction.
        /// </summary>
        protected List<Range> m_aRange = new List<Range>();
        public List<Range> Ranges { get { return m_aRange; } }

        protected List<Range> m_aLeftRange = new List<Range>();
        public List<Range> LeftRanges { get { return m_aLeftRange; } }
        protected List<Range> m_aRightRange = new List<Range>();
        public List<Range> RightRanges { get { return m_aRightRange; } }

        public EstimateBoundingBox() : this(Color.Blue) { }

        protected Color colorReplace = Color.Transparent;
        /// <summary>
        /// A range is recorded only when ColorFunctions.Distance between a pixel and the running
        /// average is strictly greater than this value; the default is 120.
        /// </summary>
        protected int m_nDistanceThreshold = 120;

        public EstimateBoundingBox(Color _colorReplace) : this(_colorReplace, 120) { }
        public EstimateBoundingBox(Color _colorReplace, int _nDistanceThreshold)
        {
            colorReplace = _colorReplace;
            m_nDistanceThreshold = _nDistanceThreshold;
        }
        /// <summary>
        /// Copies the colour and threshold only; the range lists of the copy start empty.
        /// </summary>
        internal EstimateBoundingBox(EstimateBoundingBox _estimateBoundingBox)
        {
            colorReplace = _estimateBoundingBox.colorReplace;
            m_nDistanceThreshold = _estimateBoundingBox.m_nDistanceThreshold;
        }

        public int DistanceThreshold
        {
            get { return m_nDistanceThreshold; }
            set { m_nDistanceThreshold = value; }
        }

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            // Emptied first so ranges from an earlier call do not mix with this one.
            m_aRange.Clear();

            m_aLeftRange.Clear();
            m_aRightRange.Clear();

            // Comparisons are made on the rounded copy, so small colour differences collapse
            // before testing, while drawing still goes to the caller's bitmap.
            UnsafeBitmap RoundedImage = new RoundColors(10).ExecuteCloned(_bitmap);
            UnsafeBitmap tmp = _bitmap;
            Graphics g = Graphics.FromImage(tmp.InternalBitmap);

            int y = 0, x = 0;
            // Each Range takes its colour from this pen, so recorded ranges carry the replace
            // colour even when nothing is drawn.
            Pen pen = new Pen(new SolidBrush(colorReplace));

            int rAverage = -1;
            int gAverage = -1;
            int bAverage = -1;
            int nCounter = 0;
            Color averageColor = Color.Transparent;

            Color curColor = Color.Transparent;

            int nHeight = _bitmap.Height;
            int nWidth = _bitmap.Width;

            for (y = 0; y < nHeight; y++)
            {
                //
                // init counters
                //

                rAverage = 0;
                gAverage = 0;
                bAverage = 0;

                //
                // read image from right to the left
                //

                for (x = (nWidth - 1); x >= 0; x--)
                {
                    curColor = RoundedImage.GetPixel(x, y);

                    //
                    // calculate average color
                    //

                    nCounter++;
                    rAverage += curColor.R;
                    gAverage += curColor.G;
                    bAverage += curColor.B;

                    // Integer division truncates each channel: red values 10, 10 and 200 sum to
                    // 220 and average to 73.
                    averageColor = Color.FromArgb(rAverage / nCounter, gAverage / nCounter, bAverage / nCounter);

                    _bitmap.UnlockImage();
                    if (curColor != averageColor)
                    {
                        int nDistance = ColorFunctions.Distance(curColor, averageColor);
                        // Only the first qualifying pixel per direction is recorded, because the
                        // loop breaks right after it.
                        if (nDistance > m_nDistanceThreshold)
                        {
                            // Transparent acts as the no-drawing value; the Range below is
                            // recorded either way.
                            if (colorReplace != Color.Transparent)
                                g.DrawLine(pen, x, y, x + nCounter, y);

                            // In the right-to-left pass the range starts at the found pixel and
                            // extends toward larger x by nCounter.
                            Range range = new Range(x, x + nCounter, y, pen.Color);
                            m_aRange.Add(range);

                            m_aRightRange.Add(range);

                            // The sums are cleared so the next pass over the row starts a fresh
                            // average.
                            rAverage = 0;
                            gAverage = 0;
                            bAverage = 0;

                            break;
                        }
                    }
                    _bitmap.LockImage();
                }

                //
                // read image from left to right
                //

                for (x = 0; x < nWidth; x++)
                {
                    curColor = RoundedImage.GetPixel(x, y);

                    //
                    // calculate average color
                    //

                    nCounter++;
                    rAverage += curColor.R;
                    gAverage += curColor.G;
                    bAverage += curColor.B;

                    averageColor = Color.FromArgb(rAverage / nCounter, gAverage / nCounter, bAverage / nCounter);

                    if (curColor != averageColor)
                    {
                        int nDistance = ColorFunctions.Distance(curColor, averageColor);
                        if (nDistance > m_nDistanceThreshold)
                        {
                            if (colorReplace != Color.Transparent)
                            {
                                // As around the other DrawLine, the image is unlocked only for the
                                // Graphics draw and locked again right after.
                                _bitmap.UnlockImage();
                                g.DrawLine(pen, x - nCounter, y, x, y);
                                _bitmap.LockImage();
                            }

                            // In the left-to-right pass the range ends at the found pixel and
                            // extends toward smaller x by nCounter.
                            Range range = new Range(x - nCounter, x, y, pen.Color);
                            m_aRange.Add(range);

                            m_aLeftRange.Add(range);

                            rAverage = 0;
                            gAverage = 0;
                            bAverage = 0;

                            break;
                        }
                    }
                }
            }

            return _bitmap;
        }

        /// <summary>
        /// Copies the settings through the internal copy constructor.
        /// </summary>
        public override object Clone()
        {
            return new EstimateBoundingBox(this);
        }
    }
}
