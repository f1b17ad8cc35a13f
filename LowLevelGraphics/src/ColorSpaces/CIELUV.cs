using System;
using System.Drawing;
using System.Diagnostics;

namespace LowLevelGraphics.ColorSpaces
{
    /// <summary>
    /// Implementiert den CIE L*u*v*-Farbraum.<br></br>
    /// <br></br>
    /// useful resources:<br></br>
    /// http://en.wikipedia.org/wiki/CIELUV#CIE_1976_color_spaces<br></br>
    /// http://www.colourware.co.uk/cpan/cieluv.htm
    /// </summary>
    [DebuggerDisplay("L: {m_L}, a: {m_u}, b: {m_v}")]
    public class CIELuv : AbstractColorSpace
    {
        protected double m_L = 0;
        protected double m_u = 0;
        protected double m_v = 0;

        /// <summary>
        /// Initialisiert eine neue Instanz der CIELuv-Klasse.
        /// </summary>
        public CIELuv(Color _color)
            : base(_color)
        {
        }
        /// <summary>
        /// Initialisiert eine neue Instanz der CIELuv-Klasse.
        /// </summary>
        /// <param name="_L"></param>
        /// <param name="_u"></param>
        /// <param name="_v"></param>
        public CIELuv(double _L, double _u, double _v)
        {
            m_L = _L;
            m_u = _u;
            m_v = _v;
        }

        internal CIELuv()
        {

        }

        internal CIELuv(CIELuv _cieLuv)
        {
            m_Color = _cieLuv.m_Color;
            m_L = _cieLuv.m_L;
            m_u = _cieLuv.m_u;
            m_v = _cieLuv.m_v;
        }

        public static explicit operator CIELuv(Color _color)
        {
            return new CIELuv(_color);
        }

        public double L
        {
            get { return m_L; }
            set { m_L = value; }
        }
        public double u
        {
            get { return m_u; }
            set { m_u = value; }
        }
        public double v
        {
            get { return m_v; }
            set { m_v = value; }
        }
        
        /// <summary>
        /// Computes L*u*v* from CIEXYZ using the D65 white point.
        /// </summary>
        protected override void CalcValues()
        {
            CIEXYZ xyz = new CIEXYZ(m_Color);

            // Black gives X, Y and Z of 0, so both denominators are 0; u and v are then set to 0.
            double dDenom = xyz.X + 15 * xyz.Y + 3 * xyz.Z;
            double ds1 = 4 * xyz.X / (xyz.X + 15 * xyz.Y + 3 * xyz.Z);
            double dt1 = 9 * xyz.Y / (xyz.X + 15 * xyz.Y + 3 * xyz.Z);

            double dY = xyz.Y / 100;

            // Uses the same cube-root-or-linear split as CIELab, so the L values of the two
            // classes agree.
            if (dY > 0.008856)
                dY = Math.Pow(dY, 1.0 / 3);
            else
                dY = 7.787 * dY + 16.0 / 116;

            // use D65 for default:
            double dRefXr = 95.047;
            double dRefYr = 100.0;
            double dRefZr = 108.883;

            // caclulate reference u and v
            double ds0 = 4 * dRefXr / (dRefXr + 15 * dRefYr + 3 * dRefZr);
            double dt0 = 9 * dRefYr / (dRefXr + 15 * dRefYr + 3 * dRefZr);

            m_L = 116 * dY - 16;
            m_u = dDenom == 0 ? 0 : 13 * m_L * (ds1 - ds0);
            m_v = dDenom == 0 ? 0 : 13 * m_L * (dt1 - dt0);
        }
        public override System.Drawing.Color ToColor()
        {
            double a = (m_L + 16) / 116;
            
            // Undoes the lightness transform to recover Y/Yn.
            if (Math.Pow(a, 3) > 0.008856)
                a = Math.Pow(a, 3);
            else
                a = (a - 16.0 / 116) / 7.787;

            double dRefXr = 95.047;
            double dRefYr = 100.0;
            double dRefZr = 108.883;

            // caclulate reference u and v
            double u0 = 4 * dRefXr / (dRefXr + 15 * dRefYr + 3 * dRefZr);
            double v0 = 9 * dRefYr / (dRefXr + 15 * dRefYr + 3 * dRefZr);

            // Dividing by 13*L fails when L is 0, so the reference u and v are used then.
            double dS = m_L == 0 ? u0 : m_u / (13 * m_L) + u0;
            double dT = m_L == 0 ? v0 : m_v / (13 * m_L) + v0;

            // calculate XYZ
            double Y = a * 100;
            // Solves the u'/v' definitions for X and Z given Y; CIEXYZ.ToColor clamps the final
            // RGB values.
            double X = -(9 * Y * dS) / ((dS - 4) * dT - dS * dT);
            double Z = (9 * Y - 15 * dT * Y - dT * X) / (3 * dT);

            return new CIEXYZ(X,Y,Z).ToColor();
        }
        public override string ToString()
        {
            return string.Format("Color L = {0}, u = {1}, v = {2}", m_L, m_u, m_v);
        }
        public override object[] GetValues()
        {
            return new object[] { m_L, m_u, m_v };
        }
        public override void SetValues(object[] _aObject)
        {
            // Each element must be a boxed double.
            m_L = (double)_aObject[0];
            m_u = (double)_aObject[1];
            m_v = (double)_aObject[2];
        }
        public override object Clone()
        {
            return new CIELuv(this);
        }
    }
}
