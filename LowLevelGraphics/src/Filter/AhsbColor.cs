using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Shifts the colors of an image by adding three values to the HSB values of an every pixel.
    /// </summary>
    public class AhsbColor : BaseImageFilter
    {
        /// <summary>
        /// Clip picks how out-of-range values are brought back in ColorFromAhsb: false sets them to
        /// fixed bounds, true takes the remainder for values above range.
        /// </summary>
        protected bool m_bClip = false;
        /// <summary>
        /// Default shifts: hue by 200 degrees, saturation by 0.5, brightness unchanged.
        /// </summary>
        protected int m_nHueShift = 200;
        protected float m_fSaturationShift = 0.5f;
        protected float m_fBrightnessShift = 0.0f;

        public AhsbColor()
            : this(false)
        {
        }

        public AhsbColor(bool _bClip)
        {
            m_bClip = _bClip;
        }

        /// <summary>
        /// Copy constructor used by Clone so a clone keeps the clip flag and all three shifts.
        /// </summary>
        internal AhsbColor(AhsbColor _ahsbcolor)
        {
            m_bClip = _ahsbcolor.m_bClip;
            m_nHueShift = _ahsbcolor.m_nHueShift;
            m_fSaturationShift = _ahsbcolor.m_fSaturationShift;
            m_fBrightnessShift = _ahsbcolor.m_fBrightnessShift;
        }

        #region Properties

        /// <summary>
        /// Gets or sets the hue shift.
        /// </summary>
        /// <value>The hue shift.</value>
        public int HueShift
        {
            get { return m_nHueShift; }
            set { m_nHueShift = value; }
        }

        /// <summary>
        /// Gets or sets the brightness shift.
        /// </summary>
        /// <value>The brightness shift.</value>
        public float BrightnessShift
        {
            get { return m_fBrightnessShift; }
            set { m_fBrightnessShift = value; }
        }

        /// <summary>
        /// Gets or sets the saturation shift.
        /// </summary>
        /// <value>The saturation shift.</value>
        public float SaturationShift
        {
            get { return m_fSaturationShift; }
            set { m_fSaturationShift = value; }
        }

        /// <summary>
        /// Gets or sets a flag specifying, if the values will be clipped.
        /// 
        /// <remarks>
        /// 	<para>If you set the flag to true then all double, int values will be clipped as needed. Otherwise they will be boundary checked.</para>
        /// </remarks>
        /// 
        /// </summary>
        public bool Clip
        {
            get { return m_bClip; }
            set { m_bClip = value; }
        }

        #endregion Properties

        /// <summary>
        /// Executes a filter over the given image.
        /// </summary>
        /// <param name="_bitmap">The bitmap to be filtered.</param>
        /// <returns>The filtered UnsafeBitmap.</returns>
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap UnsafeInputImage = _bitmap;
            Color color = Color.Transparent;

            float hue = 0f;

            Color Col;
            // Works in place on the passed bitmap, reading and writing the same pixel, so the
            // returned bitmap is the input.
            foreach (int y in Enumerable.Range(0, (int)UnsafeInputImage.Height))
            { 
                foreach(int x in Enumerable.Range(0, (int)UnsafeInputImage.Width))
                {
                    Col = UnsafeInputImage.GetPixel(x, y);

                    hue = Col.GetHue();
                    
                    // The sums can leave the HSB ranges (hue 0..360, saturation and brightness
                    // 0..1); ColorFromAhsb brings them back before converting.
                    color = ColorFromAhsb(Col.A, Col.GetHue() + m_nHueShift, Col.GetSaturation() + m_fSaturationShift, Col.GetBrightness() + m_fBrightnessShift);

                    UnsafeInputImage.SetPixel(x, y, color);
                }
            }

            return _bitmap;
        }

        /// <summary>
        /// Creates a Color from alpha, hue, saturation and brightness.
        /// </summary>
        /// <param name="a">Alpha channel value.</param>
        /// <param name="h">Hue value.</param>
        /// <param name="s">Saturation value.</param>
        /// <param name="b">Brightness value.</param>
        /// <returns>A Color value based on the given ARHB values.</returns>
        private Color ColorFromAhsb(int a, float h, float s, float b)
        {
            if (!m_bClip)
            {
                if (0 > a)
                    a = 0;
                if (255 < a)
                    a = 255;
                if (0.0f > h)
                    h = 360.0f;
                if (360.0f < h)
                    h %= 360.0f;
                if (0.0f > s)
                    s = 0f;
                if (1.0f < s)
                    s = 1.0f;
                if (0.0f > b)
                    b = 0f;
                if (1.0f < b)
                    b = 1.0f;
            }
            else
            {
                if (0 > a)
                    a = 0;
                if (255 < a)
                    a %= 255;
                if (0.0f > h)
                    h %= 360.0f;
                if (360.0f < h)
                    h %= 360.0f;
                if (0.0f > s)
                    s = 0f;
                if (1.0f < s)
                    s %= 1.0f;
                if (0.0f > b)
                    b = 0f;
                if (1.0f < b)
                    b %= 1.0f;
            }

            // Zero saturation is gray: all three channels equal brightness * 255, e.g. b = 0.5
            // gives 128.
            if (0.0f == s)
                return Color.FromArgb(a,
                        Convert.ToInt32(b * (float)(255)),
                        Convert.ToInt32(b * (float)(255)),
                        Convert.ToInt32(b * (float)(255)));

            float fMax, fMid, fMin;
            int iSextant, iRed, iGreen, iBlue;

            // fMax and fMin are the largest and smallest channel. Example b = 0.25, s = 0.5: fMax
            // = 0.375, fMin = 0.125.
            if (0.5 < b)
            {
                fMax = b - (b * s) + s;
                fMin = b + (b * s) - s;
            }
            else
            {
                fMax = b + (b * s);
                fMin = b - (b * s);
            }

            // Each sextant covers 60 degrees. A hue of exactly 360 gives sextant 6, which falls
            // through to the default case like sextant 0.
            iSextant = (int)System.Math.Floor((h / 60.0f));
            if (300.0f <= h)
                h -= 360.0f;
            h /= 60.0f;
            // Moves h into the range the sextant's rising or falling edge needs. Example h = 90:
            // sextant 1, h/60 = 1.5, minus 2 gives -0.5, so fMid = fMin + 0.5 * (fMax - fMin).
            h -= 2.0f * (float)System.Math.Floor(((iSextant + 1.0f) % 6.0f) / 2.0f);
            if (0 == iSextant % 2)
                fMid = h * (fMax - fMin) + fMin;
            else
                fMid = fMin - h * (fMax - fMin);

            iRed = Convert.ToInt32(fMax * 255.0f);
            iGreen = Convert.ToInt32(fMid * 255.0f);
            iBlue = Convert.ToInt32(fMin * 255.0f);
            // Each sextant assigns max, mid and min to a different channel order; in sextant 1
            // green is largest and red is mid.
            switch (iSextant)
            {
                case 1:
                    return Color.FromArgb(a, iGreen, iRed, iBlue);
                case 2:
                    return Color.FromArgb(a, iBlue, iRed, iGreen);
                case 3:
                    return Color.FromArgb(a, iBlue, iGreen, iRed);
                case 4:
                    return Color.FromArgb(a, iGreen, iBlue, iRed);
                case 5:
                    return Color.FromArgb(a, iRed, iBlue, iGreen);
                default:
                    return Color.FromArgb(a, iRed, iGreen, iBlue);
            }
        }

        public override object Clone()
        {
            return new AhsbColor(this);
        }
    }
}
