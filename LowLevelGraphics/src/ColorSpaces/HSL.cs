/*
 * Converts between RGB and HSL, with H in degrees and S and L in 0..1. CalcValues derives all
 * three from the minimum, maximum and spread of the 0..255 channels of m_Color. H may come out
 * negative there and is only wrapped into 0..360 in ToColor. ToColor works on a clone: it builds a
 * fully saturated hue from H, blends it toward gray by S, then darkens or lightens it by L,
 * keeping intermediate integer channels in ColorStruct values.
 */
using System;
using System.Drawing;
using System.Diagnostics;

namespace LowLevelGraphics.ColorSpaces
{
    /// <summary>
    /// Implementiert den HSL-Farbraum.<br></br>
    /// <br></br>
    /// useful resource:<br></br>
    /// http://www.easyrgb.com/index.php?X=MATH
    /// </summary>
    [DebuggerDisplay("H: {m_H}, S: {m_S}, L: {m_L}")]
    public class HSL : AbstractColorSpace
    {
        protected double m_H = 0;
        protected double m_S = 0;
        protected double m_L = 0;

        /// <summary>
        /// Initialisiert eine neue Instanz der HSL-Klasse.
        /// </summary>
        public HSL(Color _color)
            : base(_color)
        {
        }
        /// <summary>
        /// Initialisiert eine neue Instanz der HSL-Klasse.
        /// </summary>
        /// <param name="_H"></param>
        /// <param name="_S"></param>
        /// <param name="_L"></param>
        public HSL(double _H, double _S, double _L)
        {
            m_H = _H;
            m_S = _S;
            m_L = _L;
        }

        internal HSL(HSL _hsl)
        {
            m_H = _hsl.m_H;
            m_L = _hsl.m_L;
            m_S = _hsl.m_S;
        }

        public static explicit operator HSL(Color _color)
        {
            return new HSL(_color);
        }

        public static HSL FromColor(Color _color)
        {
            HSL tmp = new HSL(_color);
            return tmp;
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
        public double L
        {
            get { return m_L; }
            set { m_L = value; }
        }

        protected override void CalcValues()
        {
            m_H = m_Color.GetHue();
            m_S = m_Color.GetSaturation();
            m_L = m_Color.GetBrightness();

            double dMin = System.Math.Min(m_Color.R, System.Math.Min(m_Color.G, m_Color.B));   // min. value of RGB
            double dMax = System.Math.Max(m_Color.R, System.Math.Max(m_Color.G, m_Color.B));   // max. value of RGB
            double dD = dMax - dMin;                                // delta RGB value

            // Channels are on a 0..255 scale here, so L and the delta are divided by 255 to bring
            // them to 0..1.
            m_L = ((dMax + dMin) / 2) / 255;

            // S stays 0 for black and white (L of 0 or 1), where the divisor would be 0.
            m_S = 0;
            if ((m_L > 0) && (m_L < 1))
                m_S = dD / 255 / (m_L < 0.5 ? 2 * m_L :
                        2 - 2 * m_L);
            m_H = 0;


            // Hue is computed in sextant units, about -1..5, and then multiplied by 60; for pure
            // green, (0,255,0) gives 120.
            if (dD > 0)
            {
                // The three tests are not exclusive by form, but the != checks let exactly one
                // match when two channels share the maximum. Yellow 255,255,0 skips the red test
                // and takes the green one: 2 + (0 - 255)/255 = 1, giving 60. Magenta 255,0,255
                // takes only the red test: (0 - 255)/255 = -1, giving -60.
                if (dMax == m_Color.R && dMax != m_Color.G)
                {
                    // This is also negative when R is the maximum and B exceeds G: 255,0,128 gives
                    // (0 - 128)/255 ≈ -0.50, so H ≈ -30.
                    m_H += (m_Color.G - m_Color.B) / dD;
                }
                if (dMax == m_Color.G && dMax != m_Color.B)
                {
                    m_H += (2 + (m_Color.B - m_Color.R) / dD);
                }
                if (dMax == m_Color.B && dMax != m_Color.R)
                {
                    m_H += (4 + (m_Color.R - m_Color.G) / dD);
                }
                m_H *= 60;
            }
        }
        public override System.Drawing.Color ToColor()
        {
            // Working on a clone lets the hue be wrapped without changing this instance. The clone
            // carries H, S and L, which is all this method reads.
            HSL clone = (HSL)Clone();

            while (clone.m_H < 0)
            {
                clone.m_H += 360;
            }
            // H of exactly 360 is kept and falls into the last branch below, which gives red, the
            // same as H = 0.
            while (clone.m_H > 360)
            {
                clone.m_H -= 360;
            }

            ColorStruct tmpC;
            ColorStruct tmpC2;

            if (clone.m_H < 120)
            {
                // Weights are kept on a 0..255 scale so the integer casts keep the fraction; the
                // Min calls below cap them at 255.
                tmpC2.R = (int)(255 * (120 - clone.m_H) / 60);
                // For H = 30, R = 255·90/60 = 382 (capped to 255 below) and G = 127.
                tmpC2.G = (int)(255 * clone.H / 60);
                tmpC2.B = 0;
            }
            else if (clone.m_H < 240)
            {
                tmpC2.R = 0;
                tmpC2.G = (int)(255 * (240 - clone.m_H) / 60);
                tmpC2.B = (int)(255 * (clone.m_H - 120) / 60);
            }
            else
            {
                tmpC2.R = (int)(255 * (clone.m_H - 240) / 60);
                tmpC2.G = 0;
                tmpC2.B = (int)(255 * (360 - clone.m_H) / 60);
            }

            tmpC2.R = System.Math.Min(tmpC2.R, 255);
            tmpC2.G = System.Math.Min(tmpC2.G, 255);
            tmpC2.B = System.Math.Min(tmpC2.B, 255);

            ColorStruct tmpCsat;
            // Values here are on a 0..510 scale, twice the final channel range.
            tmpCsat.R = (int)(2 * clone.m_S * tmpC2.R + 255 * (1 - clone.m_S));
            tmpCsat.G = (int)(2 * clone.m_S * tmpC2.G + 255 * (1 - clone.m_S));
            tmpCsat.B = (int)(2 * clone.m_S * tmpC2.B + 255 * (1 - clone.m_S));

            // For pure red (H = 0, S = 1, L = 0.5), the hue step gives 255,0,0 after the cap,
            // saturation gives 510,0,0, and this else branch gives 0.5·510 = 255, 0, 0. L below
            // 0.5 scales toward black, and L above it mixes toward 255.
            if (clone.m_L < 0.5)
            {
                tmpC.R = (int)(clone.m_L * tmpCsat.R);
                tmpC.G = (int)(clone.m_L * tmpCsat.G);
                tmpC.B = (int)(clone.m_L * tmpCsat.B);
            }
            else
            {
                tmpC.R = (int)((1 - clone.m_L) * tmpCsat.R + 255 * (2 * clone.m_L - 1));
                tmpC.G = (int)((1 - clone.m_L) * tmpCsat.G + 255 * (2 * clone.m_L - 1));
                tmpC.B = (int)((1 - clone.m_L) * tmpCsat.B + 255 * (2 * clone.m_L - 1));
            }

            // Out-of-range S or L can push channels outside 0..255, and the clamp keeps
            // Color.FromArgb from throwing.
            if (tmpC.R < 0) tmpC.R = 0;
            if (tmpC.R > 255) tmpC.R = 255;
            if (tmpC.G < 0) tmpC.G = 0;
            if (tmpC.G > 255) tmpC.G = 255;
            if (tmpC.B < 0) tmpC.B = 0;
            if (tmpC.B > 255) tmpC.B = 255;

            return Color.FromArgb(tmpC.R, tmpC.G, tmpC.B);
        }
        public override string ToString()
        {
            return string.Format("Color H = {0}, S = {1}, L = {2}", m_H, m_S, m_L);
        }
        public override object[] GetValues()
        {
            return new object[] { m_H, m_S, m_L };
        }
        public override void SetValues(object[] _aObject)
        {
            // Elements must be boxed doubles in the order H, S, L.
            m_H = (double)_aObject[0];
            m_S = (double)_aObject[1];
            m_L = (double)_aObject[2];
        }
        public override object Clone()
        {
            return new HSL(this);
        }
    }
}
