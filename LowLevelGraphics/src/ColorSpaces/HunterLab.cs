/*
 * Converts between RGB and Hunter Lab by way of CIEXYZ, whose Y reaches 100 for white, so L
 * reaches 100 as well. CalcValues applies the Hunter formulas to the XYZ of m_Color. ToColor
 * inverts them algebraically and hands the rebuilt X, Y and Z to CIEXYZ for the RGB result.
 */
using System;
using System.Drawing;
using System.Diagnostics;

namespace LowLevelGraphics.ColorSpaces
{
    /// <summary>
    /// Implementiert den HunterLab-Farbraum.<br></br>
    /// <br></br>
    /// useful resources:<br></br>
    /// http://en.wikipedia.org/wiki/CIELAB_color_space#Hunter_Lab<br></br>
    /// http://www.hunterlab.com/appnotes/an07_96a.pdf
    /// </summary>
    [DebuggerDisplay("L: {m_L}, a: {m_u}, b: {m_b}")]
    public class HunterLab : AbstractColorSpace
    {
        protected double m_L = 0;
        protected double m_a = 0;
        protected double m_b = 0;

        /// <summary>
        /// Initialisiert eine neue Instanz der HunterLab-Klasse.
        /// </summary>
        public HunterLab(Color _color)
            : base(_color)
        {
        }
        /// <summary>
        /// Initialisiert eine neue Instanz der HunterLab-Klasse.
        /// </summary>
        /// <param name="_L"></param>
        /// <param name="_a"></param>
        /// <param name="_b"></param>
        public HunterLab(double _L, double _a, double _b)
        {
            m_L = _L;
            m_a = _a;
            m_b = _b;
        }

        internal HunterLab(HunterLab _hunterlab)
        {
            m_Color = _hunterlab.m_Color;
            m_L = _hunterlab.m_L;
            m_a = _hunterlab.m_a;
            m_b = _hunterlab.m_b;
        }

        public static explicit operator HunterLab(Color _color)
        {
            return new HunterLab(_color);
        }

        public double L
        {
            get { return m_L; }
            set { m_L = value; }
        }
        public double a
        {
            get { return m_a; }
            set { m_a = value; }
        }
        public double b
        {
            get { return m_b; }
            set { m_b = value; }
        }

        /// <summary>
        /// Uses the Y-scaled formula; when Y is 0, as for black, a and b are set to 0.
        /// </summary>
        protected override void CalcValues()
        {
            CIEXYZ xyz = new CIEXYZ(m_Color);

            // convert to Hunter-L,a,b:
            m_L = 10.0 * System.Math.Sqrt(xyz.Y);
            // White (X ≈ 95.05, Y = 100, Z ≈ 108.9) gives L = 100, a ≈ -5.3 and b ≈ 5.4, so with
            // these constants white does not sit at a = b = 0.
            m_a = xyz.Y == 0 ? 0 : 17.5 * ((1.02 * xyz.X - xyz.Y) / System.Math.Sqrt(xyz.Y));
            m_b = xyz.Y == 0 ? 0 : 7 * ((xyz.Y - 0.847 * xyz.Z) / System.Math.Sqrt(xyz.Y));
        }
        public override System.Drawing.Color ToColor()
        {
            // from XYZ to RGB...

            double Y = m_L / 10;
            // Y here is the square root of the XYZ Y. X and Z hold 1.02·X - Y and Y - 0.847·Z: the
            // a and b formulas divided by that root, and the L/10 factor multiplies it back.
            double X = m_a / 17.5 * m_L / 10;
            double Z = m_b / 7 * m_L / 10;

            double Ys = Y * Y;

            // This solves those two expressions for the original X and Z, with Ys restoring Y. L =
            // 0 makes every value 0 and yields black, with no division by zero.
            double dX = (X + Ys) / 1.02;
            double dZ = -(Z - Ys) / 0.847;

            CIEXYZ cieXYZ = new CIEXYZ(dX, Ys, dZ);

            return cieXYZ.ToColor();
        }
        public override string ToString()
        {
            return string.Format("Color L = {0}, a = {1}, b = {2}", m_L, m_a, m_b);
        }
        public override object[] GetValues()
        {
            return new object[] { m_L, m_a, m_b };
        }
        public override void SetValues(object[] _aObject)
        {
            // Elements must be boxed doubles in the order L, a, b.
            m_L = (double)_aObject[0];
            m_a = (double)_aObject[1];
            m_b = (double)_aObject[2];
        }
        public override object Clone()
        {
            return new HunterLab(this);
        }
    }
}
