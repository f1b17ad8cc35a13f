/*
 * Keeps pixels whose hue, saturation and value all fall inside the configured intervals, and
 * paints every other pixel with the inherited background colour. By default saturation and value
 * span the whole double range, so only the hue window 6 to 18 decides. Each pixel is converted to
 * HSV, tested against the three intervals and written back in place, so the returned bitmap is the
 * input bitmap.
 */
using System;

namespace LowLevelGraphics.Filter
{
    ///

    /// Threshold class. 
    /// 
    /// 
    /// THis threshold class will allow only colors, inside specified
    /// hue saturation and brightness intervals. All outside HSB color combinations
    /// will be changed to the background color.
    /// 
    ///

    ///

    public class HSVFilter : BaseForeBackgroundColorFilter
    {
        ///

        /// Hue color interval. 
        /// 
        ///

        protected LowLevelGraphics.Types.Interval.DoubleInterval m_HInterval = new LowLevelGraphics.Types.Interval.DoubleInterval(6, 18);

        ///

        /// Saturation color interval. 
        /// 
        ///

        protected LowLevelGraphics.Types.Interval.DoubleInterval m_SInterval = new LowLevelGraphics.Types.Interval.DoubleInterval(double.MinValue, double.MaxValue);

        ///

        /// Brightness color interval. 
        /// 
        ///

        protected LowLevelGraphics.Types.Interval.DoubleInterval m_VInterval = new LowLevelGraphics.Types.Interval.DoubleInterval(double.MinValue, double.MaxValue);

        ///

        /// Create hsb filter instance. 
        /// 
        ///

        public HSVFilter()
        {
        }

        /// <summary>
        /// The intervals are taken as given: _h for hue, _s for saturation and _b for value.
        /// </summary>
        public HSVFilter(LowLevelGraphics.Types.Interval.DoubleInterval _h, LowLevelGraphics.Types.Interval.DoubleInterval _s, LowLevelGraphics.Types.Interval.DoubleInterval _b)
        {
            this.m_HInterval = _h;
            this.m_SInterval = _s;
            this.m_VInterval = _b;
        }

        internal HSVFilter(HSVFilter _hsbFilter)
        {
            this.m_HInterval = _hsbFilter.m_HInterval;
            this.m_SInterval = _hsbFilter.m_SInterval;
            this.m_VInterval = _hsbFilter.m_VInterval;
        }

        ///

        /// Hue interval.
        /// 
        ///

        public LowLevelGraphics.Types.Interval.DoubleInterval H
        {
            set { this.m_HInterval = value; }
            get { return this.m_HInterval; }
        }

        ///

        /// Saturation interval.
        /// 
        ///

        public LowLevelGraphics.Types.Interval.DoubleInterval S
        {
            set { this.m_SInterval = value; }
            get { return this.m_SInterval; }
        }

        ///

        /// Brightness interval.
        /// 
        ///

        public LowLevelGraphics.Types.Interval.DoubleInterval V
        {
            set { this.m_VInterval = value; }
            get { return this.m_VInterval; }
        }

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap bmpReturn = _bitmap;
            LowLevelGraphics.ColorSpaces.HSV hsv = null;
            int nHeight = bmpReturn.Height;
            int nWidth = bmpReturn.Width;

            for (int y = 0; y < nHeight; y++)
            {
                for (int x = 0; x < nWidth; x++)
                {
                    // A new HSV object is built for each pixel from its current colour. The
                    // interval bounds must use the same scale as this class's H, S and V
                    // components.
                    hsv = new LowLevelGraphics.ColorSpaces.HSV(bmpReturn.GetPixel(x, y));

                    // All three tests must pass. With the defaults, a pixel of hue 10 is kept and
                    // one of hue 30 becomes background, whatever its S and V.
                    if (m_HInterval.Contains(hsv.H) && m_SInterval.Contains(hsv.S) && m_VInterval.Contains(hsv.V))
                    {
                        // Kept pixels are rewritten from the HSV conversion rather than left
                        // untouched.
                        bmpReturn.SetPixel(x, y, hsv.ToColor());
                    }
                    else
                    {
                        // m_ColorBackground comes from BaseForeBackgroundColorFilter; this filter
                        // never uses the foreground colour.
                        bmpReturn.SetPixel(x, y, m_ColorBackground);
                    }
                }
            }
            return _bitmap;
        }

        public override object Clone()
        {
            return new HSVFilter(this);
        }
    }
}
