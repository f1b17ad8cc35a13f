/*
 * Binarises the image at an automatically chosen gray level: the mean gray value weighted by local
 * gradient strength, raised by the Threshold offset. Execute first gathers the weighted sums over
 * interior pixels. It then repaints every pixel in place, as foreground if brighter than that
 * level and as background otherwise.
 */
using System;

namespace LowLevelGraphics.Filter
{
    public class SISThreshold : BaseForeBackgroundColorFilter
    {
        ///

        /// Number of threshold offset. 
        /// 
        ///

        protected byte m_bThreshold = 0;

        ///

        /// Create instance. 
        /// 
        ///


        public SISThreshold()
        {
        }

        public SISThreshold(byte _bThreshold)
        {
            m_bThreshold = _bThreshold;
        }

        internal SISThreshold(SISThreshold _sisThreshold)
        {
            m_bThreshold = _sisThreshold.m_bThreshold;
        }

        ///

        /// Threshold offset
        /// The result of SIS is the average color value of 
        /// the image, added by the threshold.
        /// 
        ///

        public byte Threshold
        {
            get
            {
                return m_bThreshold;
            }
            set
            {
                m_bThreshold = value;
            }
        }

        ///

        /// Execution of SIS filter.
        /// 
        ///

        /// Unsafe bitmap
        /// Return unsafe bitmap.

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            int w = _bitmap.Width;
            int h = _bitmap.Height;
            int x = 0, y = 0, ric = 0;
            // use double, for higher accurancy
            double dv = 0, dh = 0, dm = 0, dn = 0, dfi = 0;

            // Border rows and columns are skipped because the central differences need a neighbour
            // on each side. Images narrower or shorter than 3 pixels gather nothing, and the level
            // then falls back to 0 plus the offset.
            for (y = 1; y < h - 1; y++)
            {
                for (x = 1; x < w - 1; x++)
                {
                    dh = Math.Abs(_bitmap.GetGrayPixelValue(x + 1, y) - _bitmap.GetGrayPixelValue(x - 1, y));
                    dv = Math.Abs(_bitmap.GetGrayPixelValue(x, y + 1) - _bitmap.GetGrayPixelValue(x, y - 1));
                    // The weight is the larger of the horizontal and vertical central differences,
                    // so edge pixels dominate and flat areas count for nothing. Example: gray 100
                    // with weight 10 and gray 200 with weight 30 give 7000 / 40 = 175, and with
                    // Threshold 10 the cut-off is 185.
                    dm = Math.Max(dh, dv);

                    dn += dm;
                    dfi += dm * _bitmap.GetGrayPixelValue(x, y);
                }
            }

            // mean value
            byte siv = dn == 0 ? (byte)0 : (byte)(dfi / dn);

            // threshold
            byte t = (byte)Math.Min(255, siv + m_bThreshold);

            // apply threshold to image
            for (y = 0; y < h; y++)
            {
                for (x = 0; x < w; x++)
                {
                    // Only values strictly above the cut-off become foreground, so a pixel equal
                    // to it becomes background.
                    _bitmap.SetPixel(x, y, (_bitmap.GetGrayPixelValue(x, y) > t) ? m_ColorForeground : m_ColorBackground);
                }
            }

            return _bitmap;
        }

        public override object Clone()
        {
            return new SISThreshold(this);
        }
    }
}
