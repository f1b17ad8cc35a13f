/*
 * Expresses a color in the cylindrical form of CIELab: lightness L, chroma C as the distance from
 * the neutral axis, and hue H in degrees. CalcValues converts m_Color to a CIELab instance and
 * turns its a and b into polar form. ToColor turns C and H back into a and b and lets CIELab
 * produce the RGB color. GetValues and SetValues exchange the components as boxed doubles in the
 * order L, C, H.
 */
using System;
using System.Drawing;
using System.Diagnostics;

namespace LowLevelGraphics.ColorSpaces
{
    /// <summary>
    /// Implementiert den LCH color space.<br></br>
    /// <br></br>
    /// useful resources:<br></br>
    /// http://www.colourware.co.uk/cpan/geometry.htm
    /// </summary>
    [DebuggerDisplay("L: {m_L}, C: {m_C}, H: {m_H}")]
    public class CIELCH : AbstractColorSpace
    {
        protected double m_L = 0;
        protected double m_C = 0;
        protected double m_H = 0;

        /// <summary>
        /// Initialisiert eine neue Instanz der CIELCH-Klasse.
        /// </summary>
        public CIELCH(Color _color)
            : base(_color)
        {
        }
        /// <summary>
        /// Initialisiert eine neue Instanz der CIELCH-Klasse.
        /// </summary>
        public CIELCH(double _L, double _C, double _H)
        {
            m_L = _L;
            m_C = _C;
            m_H = _H;
        }

        internal CIELCH()
        {
        }

        internal CIELCH(CIELCH _cielch)
        {
            m_Color = _cielch.m_Color;
            m_L = _cielch.m_L;
            m_C = _cielch.m_C;
            m_H = _cielch.m_H;
        }

        public static explicit operator CIELCH(Color _color)
        {
            return new CIELCH(_color);
        }

        public double L
        {
            get { return m_L; }
            set { m_L = value; }
        }
        public double C
        {
            get { return m_C; }
            set { m_C = value; }
        }
        public double H
        {
            get { return m_H; }
            set { m_H = value; }
        }
        
        protected override void CalcValues()
        {
            CIELab cielab = new CIELab(m_Color);
            // Atan2 takes b before a and returns radians in -π..π, and the branch below maps this
            // to degrees. For a = 0, b = -10 it yields -π/2, which becomes 360 - 90 = 270. A zero
            // angle, as for a gray with a = b = 0, goes to the else branch and gives 360, not 0.
            double dHab = Math.Atan2(cielab.b, cielab.a);

            // calculate Hab
            if (dHab > 0.0)
                dHab = (dHab / System.Math.PI) * 180.0;
            else
                dHab = 360.0 - (System.Math.Abs(dHab) / System.Math.PI) * 180.0;

            // fill member variables
            m_L = cielab.L;
            // For a = 3, b = 4 this gives C = 5.
            m_C = System.Math.Sqrt((cielab.a * cielab.a) + (cielab.b * cielab.b));
            m_H = dHab;
        }
        /// <summary>
        /// Builds the result from L, C and H through CIELab: a = C cos H, b = C sin H.
        /// </summary>
        public override System.Drawing.Color ToColor()
        {
            // Degrees to radians for Cos and Sin: H = 90 with C = 5 gives a ≈ 0 and b = 5.
            double dH = m_H * Math.PI / 180.0;
            return new ColorSpaces.CIELab(m_L, m_C * Math.Cos(dH), m_C * Math.Sin(dH)).ToColor();
        }
        public override string ToString()
        {
            return string.Format("Color L = {0}, C = {1}, H = {2}", m_L, m_C, m_H);
        } 
        public override object[] GetValues()
        {
            return new object[] { m_L, m_C, m_H };
        }
        public override void SetValues(object[] _aObject)
        {
            // Each element must be a boxed double; a boxed int makes the cast throw
            // InvalidCastException.
            m_L = (double)_aObject[0];
            m_C = (double)_aObject[1];
            m_H = (double)_aObject[2];
        }
        public override object Clone()
        {
            return new CIELCH(this);
        }
    }
}
