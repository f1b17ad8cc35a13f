/*
 * Converts between RGB and HSV, with H in degrees 0..360, S in 0..1 and V on the same 0..255 scale
 * as the channels. CalcValues finds the maximum and minimum channel and the hue sextant. ToColor
 * splits H into a sector and a fraction and picks each channel from V and three derived levels.
 * ToColor does not clamp, so the values it is given must keep every channel inside 0..255 or
 * Color.FromArgb throws.
 */
using System;
using System.Drawing;
using System.Diagnostics;


namespace LowLevelGraphics.ColorSpaces
{
    /// <summary>
    /// Implements the HSV color space.<br></br>
    /// <br></br>
    /// useful resources:<br></br>
    /// http://en.wikipedia.org/wiki/HSL_and_HSV
    /// </summary>
    [DebuggerDisplay("H: {m_H}, S: {m_S}, V: {m_V}")]
    public class HSV : AbstractColorSpace
    {
        protected double m_H = 0;
        protected double m_S = 0;
        protected double m_V = 0;

        /// <summary>
        /// Initialisiert eine neue Instanz der HSV-Klasse.
        /// </summary>
        public HSV(Color _color)
            : base(_color)
        {
        }
        /// <summary>
        /// Initialisiert eine neue Instanz der HSV-Klasse.
        /// </summary>
        /// <param name="_H"></param>
        /// <param name="_S"></param>
        /// <param name="_V"></param>
        public HSV(double _H, double _S, double _V)
        {
            m_H = _H;
            m_S = _S;
            m_V = _V;
        }

        internal HSV(HSV _hsv)
        {
            m_H = _hsv.m_H;
            m_S = _hsv.m_S;
            m_V = _hsv.m_V;
        }

        public static explicit operator HSV(Color _color)
        {
            return new HSV(_color);
        }

        public double H
        {
            get { return m_H; }
            set { m_H = value; }
        }
        public double S
        {
            get { return m_S; }
            set { m_S = value; }
        }
        public double V
        {
            get { return m_V; }
            set { m_V = value; }
        }

        /// <summary>
        /// Computes S = (max-min)/max and the hue sextants in floating point.
        /// </summary>
        protected override void CalcValues()
        {
            int r = m_Color.R;
            int g = m_Color.G;
            int b = m_Color.B;

            int min = System.Math.Min(r, System.Math.Min(g, b));    //Min. value of RGB
            int max = System.Math.Max(r, System.Math.Max(g, b));    //Max. value of RGB

            int V = max;
            double S = 0;
            // H here is the spread max - min, not the hue. A spread of 0, as for any gray, is
            // replaced by 1 so the divisions below cannot fail, and the hue then comes out as 0.
            int H = max - min;

            if (H == 0)
                H = 1;
            double h = 0;
            // Black returns early without assigning m_H, m_S and m_V, so they keep their previous
            // values.
            if (max != 0)
                S = (double)(max - min) / max;
            else
            {
                S = 0;
                h = -1;
                return;
            }

            // Sextant formula: 255,128,0 gives (128 - 0)/255 ≈ 0.50, so H ≈ 30. 255,0,128 gives
            // about -0.50, and the wrap below turns -30 into 330.
            if (r == max)
                h = (double)(g - b) / H;
            else if (g == max)
                h = 2 + ((double)(b - r) / H);
            else
                h = 4 + ((double)(r - g) / H);

            h *= 60;

            if (h < 0)
                h += 360;

            m_H = h;
            m_S = S;
            // V is stored as the raw maximum channel, so ToColor uses it directly as a channel
            // value.
            m_V = V;
        }
        public override System.Drawing.Color ToColor()
        {
            double _H = m_H;
            double _S = m_S;
            double _V = m_V;

            // Zero saturation is a gray whose three channels all equal V truncated to an int.
            if (_S == 0)
            {
                double Num = (int)_V;
                double BlueF = Num;
                double GreenF = Num;
                double RedF = Num;
                return Color.FromArgb((int)RedF, (int)GreenF, (int)BlueF);
            }

            // polarity
            _H /= 60;

            // Sector
            int i = (int)Math.Floor(_H);

            // calc factor
            double f = _H - i;

            // These are the lowest, falling and rising levels of the sector. For H = 30, S = 1, V
            // = 255, the sector is 0, f = 0.5 and the levels are 0, 127.5 and 127.5, so case 0
            // gives 255, 127, 0.
            double DefaultPos = _V * (1 - _S);
            double SectorDepending2Pos = _V * (1 - _S * (f));
            double SectorDepending3Pos = _V * (1 - _S * (1 - f));

            double r;
            double g;
            double b;

            switch (i)
            {
                case 0: r = _V; g = SectorDepending3Pos; b = DefaultPos; break;
                case 1: r = SectorDepending2Pos; g = _V; b = DefaultPos; break;
                case 2: r = DefaultPos; g = _V; b = SectorDepending3Pos; break;
                case 3: r = DefaultPos; g = SectorDepending2Pos; b = _V; break;
                case 4: r = SectorDepending3Pos; g = DefaultPos; b = _V; break;
                // Sector 5 and any other value land here, including 6 from H = 360 and negative
                // sectors from negative H.
                default:
                    r = _V; g = DefaultPos; b = SectorDepending2Pos;
                    break;
            }

            return Color.FromArgb((int)r, (int)g, (int)b);
        }
        public override string ToString()
        {
            return string.Format("Color H = {0}, S = {1}, V = {2}", m_H, m_S, m_V);
        }
        public override object[] GetValues()
        {
            return new object[] { m_H, m_S, m_V };
        }
        public override void SetValues(object[] _aObject)
        {
            m_H = (double)_aObject[0];
            m_S = (double)_aObject[1];
            m_V = (double)_aObject[2];
        }
        public override object Clone()
        {
            return new HSV(this);
        }
    }
}
