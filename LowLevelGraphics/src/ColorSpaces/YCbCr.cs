/*
 * Converts between RGB and YCbCr, with Y on 0..255 and Cb and Cr centred on 0, roughly
 * -127.5..127.5. CalcValues applies fixed luma and chroma weights to m_Color. ToColor applies the
 * inverse weights, clamps, and rounds to the nearest integer rather than truncating.
 */
using System.Drawing;
using System.Diagnostics;

namespace LowLevelGraphics.ColorSpaces
{
    /// <summary>
    /// Provides access to the YCbCr color space.<br></br>
    /// <br></br>
    /// useful Resources:<br></br>
    /// http://en.wikipedia.org/wiki/YCbCr<br></br>
    /// http://www.adobe.com/support/techguides/color/colormodels/ycbcr.html
    /// </summary>
    [DebuggerDisplay("Y: {m_Y}, Cb: {m_Cb}, Cr: {m_Cr}")]
    public class YCbCr : AbstractColorSpace
    {
        /// <summary>
        /// These stay at -1 until the numeric constructor or CalcValues assigns them.
        /// </summary>
        protected double m_Y = -1;
        protected double m_Cb = -1;
        protected double m_Cr = -1;

        /// <summary>
        /// Initialisiert eine neue Instanz der YCbCr-Klasse.
        /// </summary>
        public YCbCr(Color _color)
            : base(_color)
        {
        }
        /// <summary>
        /// Initialisiert eine neue Instanz der YCbCr-Klasse.
        /// </summary>
        /// <param name="_Y"></param>
        /// <param name="_Cb"></param>
        /// <param name="_Cr"></param>
        public YCbCr(double _Y, double _Cb, double _Cr)
        {
            m_Y = _Y;
            m_Cb = _Cb;
            m_Cr = _Cr;
        }
        
        internal YCbCr(YCbCr _ycbcr)
        {
            m_Color = _ycbcr.m_Color;
            m_Y = _ycbcr.m_Y;
            m_Cb = _ycbcr.m_Cb;
            m_Cr = _ycbcr.m_Cr;
        }

        public static explicit operator YCbCr(Color _yCbCr)
        {
            return new YCbCr(_yCbCr);
        }

        public double Y
        {
            get { return m_Y; }
            set { m_Y = value; }
        }
        public double Cb
        {
            get { return m_Cb; }
            set { m_Cb = value; }
        }
        public double Cr
        {
            get { return m_Cr; }
            set { m_Cr = value; }
        }
        
        protected override void CalcValues()
        {
            // The float literals make each product and sum float arithmetic, so the stored doubles
            // carry float precision. White gives Y = 255, Cb ≈ -0.255 and Cr ≈ 0.
            m_Y = (0.299f * m_Color.R + 0.587f * m_Color.G + 0.114f * m_Color.B);
            m_Cb = (-0.169f * m_Color.R - 0.332f * m_Color.G + 0.5f * m_Color.B);
            m_Cr = (0.5f * m_Color.R - 0.419f * m_Color.G - 0.081f * m_Color.B);
        }
        public override AbstractColorSpace Normalize()
        {
            // On an instance constructed from m_Color, the object initializer sets Cb, Cr, Y and
            // then Color through the property setters, in that order.
            return new YCbCr(m_Color) { Cb = m_Cb, Cr = m_Cr, Y=m_Y, Color=m_Color };
        }
        public override System.Drawing.Color ToColor()
        {
            // These constants expect Y on 0..255 and zero-centred chroma, as produced by
            // CalcValues.
            double r = m_Y + 1.402 * m_Cr;
            double g = m_Y - 0.344136 * m_Cb - 0.714136 * m_Cr;
            double b = m_Y + 1.772 * m_Cb;

            // White from CalcValues comes back as g ≈ 255.09 and b ≈ 254.55, and clamping then
            // rounding gives 255 for both.
            if (r < 0d) r = 0;
            if (r > 255d) r = 255;
            if (g < 0d) g = 0;
            if (g > 255d) g = 255;
            if (b < 0d) b = 0;
            if (b > 255d) b = 255;

            // Math.Round uses banker's rounding by default, so 254.5 becomes 254.
            return Color.FromArgb((int)System.Math.Round(r), (int)System.Math.Round(g), (int)System.Math.Round(b));
        }
        public override string ToString()
        {
            return string.Format("Color Y = {0}, Cb = {1}, Cr = {2}", m_Y, m_Cb, m_Cr);
        }
        public override object[] GetValues()
        {
            return new object[] { m_Y, m_Cb, m_Cr };
        }
        public override void SetValues(object[] _aObject)
        {
            // Elements must be boxed doubles in the order Y, Cb, Cr.
            m_Y = (double)_aObject[0];
            m_Cb = (double)_aObject[1];
            m_Cr = (double)_aObject[2];
        }

        public override object Clone()
        {
            return new YCbCr(this);
        }
    }
}
