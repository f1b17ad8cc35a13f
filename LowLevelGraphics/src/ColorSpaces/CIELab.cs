/*
 * Converts between RGB colors and CIE L*a*b* with the D65 white point. CalcValues gets X, Y and Z
 * from a CIEXYZ built on m_Color, divides them by the white point, compresses each ratio and
 * combines the results into L, a and b. ToColor reverses those steps and goes from XYZ to
 * gamma-encoded sRGB with its own matrix instead of calling CIEXYZ. CIELCH builds on this class:
 * it reads a and b for chroma and hue, and it creates CIELab instances to get back to RGB.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

namespace LowLevelGraphics.ColorSpaces
{
    /// <summary>
    /// Implementiert den CIE L*a*b*-Farbraum.<br></br>
    /// <br></br>
    /// useful resources:<br></br>
    /// http://en.wikipedia.org/wiki/CIELAB_color_space<br></br>
    /// http://www.easyrgb.com/index.php?X=MATH
    /// </summary>
    [DebuggerDisplay("L: {m_CIEL}, a: {m_CIEa}, b: {m_CIEb}")]
    public class CIELab : AbstractColorSpace
    {
        protected double m_CIEL = 0;
        protected double m_CIEa = 0;
        protected double m_CIEb = 0;

        /// <summary>
        /// Initialisiert eine neue Instanz der CIELab-Klasse.
        /// </summary>
        public CIELab(Color _color)
            : base(_color)
        {
        }
        /// <summary>
        /// Initialisiert eine neue Instanz der CIELab-Klasse.
        /// </summary>
        /// <param name="_L"></param>
        /// <param name="_a"></param>
        /// <param name="_b"></param>
        public CIELab(double _L, double _a, double _b)
        {
            m_CIEL = _L;
            m_CIEa = _a;
            m_CIEb = _b;
        }

        internal CIELab()
        {

        }

        internal CIELab(CIELab _cieLab)
        {
            m_CIEa = _cieLab.m_CIEa;
            m_CIEb = _cieLab.m_CIEb;
            m_CIEL = _cieLab.m_CIEL;
            m_Color = _cieLab.m_Color;
        }

        public static explicit operator CIELab(Color _color)
        {
            return new CIELab(_color);
        }

        public double L
        {
            get { return m_CIEL; }
            set { m_CIEL = value; }
        }
        public double a
        {
            get { return m_CIEa; }
            set { m_CIEa = value; }
        }
        public double b
        {
            get { return m_CIEb; }
            set { m_CIEb = value; }
        }

        protected override void CalcValues()
        {
            CIEXYZ xyz = new CIEXYZ(m_Color);

            // use D65 for default:
            double x = xyz.X;
            double y = xyz.Y;
            double z = xyz.Z;
            double Xn = 95.047;
            double Yn = 100.0;
            double Zn = 108.883;

            // Despite their names, the locals L, a and b hold the X, Y and Z ratios to the white
            // point here, and their compressed values after the branches below. Only the
            // assignments at the end produce the real L, a and b.
            double L = x / Xn;
            double a = y / Yn;
            double b = z / Zn;

            // Ratios above 0.008856 take the cube root, and smaller ones a straight line that
            // starts at 16/116. This keeps black finite: a ratio of 0 gives 16/116 and so L = 0.
            if (L > 0.008856)
                L = Math.Pow(L, 1.0 / 3);
            else
                L = 7.787 * L + 16.0 / 116; 
            if (a > 0.008856)
                a = Math.Pow(a, 1.0 / 3);
            else
                a = 7.787 * a + 16.0 / 116; 
            if (b > 0.008856)
                b = Math.Pow(b, 1.0 / 3);
            else
                b = 7.787 * b + 16.0 / 116; 

            // White (255,255,255) yields ratios of about 1, so L ≈ 100 and a and b ≈ 0.
            m_CIEL = 116 * a - 16;
            m_CIEa = 500 * (L - a);
            m_CIEb = 200 * (a - b);
        }
        public override System.Drawing.Color ToColor()
        {
            // fx and fz are derived from fy here, before fy is overwritten below, so all three
            // start from the compressed values.
            double fy = (m_CIEL + 16) / 116;
            double fx = m_CIEa / 500 + fy;
            double fz = fy - m_CIEb / 200;

            double fx3 = fx * fx * fx;
            double fy3 = fy * fy * fy;
            double fz3 = fz * fz * fz;
            
            // Each branch tests the cube against 0.008856 and otherwise undoes the linear segment
            // that CalcValues uses.
            if (fy3 > 0.008856f)
                fy = fy3;
            else
                fy = (fy - (16.0 / 116)) / 7.787f;
            if (fx3 > 0.008856f)
                fx = fx3;
            else
                fx = (fx - (16.0 / 116)) / 7.787f;
            if (fz3 > 0.008856f)
                fz = fz3;
            else
                fz = (fz - (16.0 / 116)) / 7.787f;

            // Values here are on a 0..1 scale and Yn is 100, so Y needs no scaling, while X and Z
            // are multiplied by their white point divided by 100.
            fx = fx * 0.95047f;
            fz = fz * 1.08883f;

            float _R = (float)(fx * 3.2406 + fy * -1.5372 + fz * -0.4986);
            float _G = (float)(fx * -0.9689 + fy * 1.8758 + fz * 0.0415);
            float _B = (float)(fx * 0.0557 + fy * -0.2040 + fz * 1.0570);

            // Gamma encoding: negative channels take the linear branch, so Math.Pow never gets a
            // negative base.
            if (_R > 0.0031308f)
                _R = (float)(1.055 * Math.Pow(_R, (1 / 2.4)) - 0.055f);
            else
                _R = (float)(12.92f * _R);

            if (_G > 0.0031308f)
                _G = (float)(1.0550f * Math.Pow(_G, (1.0f / 2.4f)) - 0.055f);
            else
                _G = (float)(12.92f * _G);
            
            if (_B > 0.0031308f)
                _B = (float)(1.0550f * Math.Pow(_B, (1.0f / 2.4f)) - 0.055f);
            else
                _B = (float)(12.92f * _B);

            _R *= 255;
            _G *= 255;
            _B *= 255;

            // Clamping before the casts keeps Color.FromArgb from throwing ArgumentException. The
            // casts truncate, so 254.9 becomes 254.
            if (_R < 0) _R = 0;
            if (_R > 255) _R = 255;
            if (_G < 0) _G = 0;
            if (_G > 255) _G = 255;
            if (_B < 0) _B = 0;
            if (_B > 255) _B = 255;

            return Color.FromArgb((int)_R, (int)_G, (int)_B);
        }
        public override string ToString()
        {
            return string.Format("Color L = {0}, a = {1}, b = {2}", m_CIEL, m_CIEa, m_CIEb);
        }
        public override object[] GetValues()
        {
            return new object[] { m_CIEL,m_CIEa,m_CIEb };
        }
        public override void SetValues(object[] _aObject)
        {
            // Elements must be boxed doubles in the order L, a, b.
            m_CIEL = (double)_aObject[0];
            m_CIEa = (double)_aObject[1];
            m_CIEb = (double)_aObject[2];
        }
        public override object Clone()
        {
            return new CIELab(this);
        }
    }
}
