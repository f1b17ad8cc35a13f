/*
 * Scans each row of the bitmap from right to left, keeping every colour seen so far in the row and
 * their average from ColorFunctions.AverageColor. Pixels equal to that running average are painted
 * black in place; at the first pixel whose distance from the average exceeds 200, a line is drawn
 * from it toward the right edge in the replace colour and the row ends there. The bitmap is
 * changed in place and returned.
 */
using System.Collections.Generic;
using System.Drawing;


namespace LowLevelGraphics.Filter
{
    public class EstimateBoundingBoxByUsingEdges : BaseImageFilter
    {
        public EstimateBoundingBoxByUsingEdges() : this(Color.Blue) { }

        protected Color m_ColorReplace = Color.Transparent;

        public EstimateBoundingBoxByUsingEdges(Color _colorReplace)
        {
            m_ColorReplace = _colorReplace;
        }

        internal EstimateBoundingBoxByUsingEdges(EstimateBoundingBoxByUsingEdges _estimateBoundingBoxByUsingEdges)
        {
            m_ColorReplace = _estimateBoundingBoxByUsingEdges.m_ColorReplace;
        }

        public Color ColorReplace
        {
            get { return m_ColorReplace; }
            set { m_ColorReplace = value; }
        }

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap tmp = _bitmap;

            // Unlike EstimateBoundingBox, drawing is not skipped for a transparent colour; this
            // pen is always used.
            Pen pen = new Pen(new SolidBrush(m_ColorReplace));
            Graphics g = Graphics.FromImage(tmp.InternalBitmap);

            int y = 0, x = 0;
            int nHeigth = _bitmap.Height;
            int nWidth = _bitmap.Width;


            List<Color> aColor = new List<Color>();
            Color curColor = Color.Transparent;
            Color averageColor = Color.Transparent;

            for (y = 0; y < nHeigth; y++)
            {
                // The colour history restarts with each row, so averages never mix rows.
                aColor.Clear();

                for (x = (nWidth - 1); x >= 0; x--)
                {
                    curColor = _bitmap.GetPixel(x, y);
                    aColor.Add(curColor);
                    averageColor = ColorFunctions.AverageColor(aColor);

                    if (curColor != averageColor)
                    {
                        int nDistance = ColorFunctions.Distance(curColor, averageColor);
                        // The threshold is fixed at 200 here and cannot be configured.
                        if (nDistance > 200)
                        {
                            _bitmap.UnlockImage();
                            // The line length is the number of pixels read so far in this row, so
                            // it spans the part already scanned.
                            g.DrawLine(pen, x, y, x + aColor.Count, y);
                            _bitmap.LockImage();


                            aColor.Clear();
                            break;
                        }
                    }
                    else
                        _bitmap.SetPixel(x, y, Color.Black);
                }
            }
            return _bitmap;
        }

        public override object Clone()
        {
            return new EstimateBoundingBoxByUsingEdges(this);
        }
    }
}
