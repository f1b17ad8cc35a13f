/*
 * Holds a colour as three logarithmic components computed from its R, G and B channels. H is the
 * mean of the three logs, G is log(R) minus log(G), and L is log(B) minus the mean of log(G) and
 * log(R). Constructing from a Color fills them through CalcValues, while the three-double
 * constructor sets them directly and leaves m_Color Transparent. GetValues and SetValues exchange
 * the components in the order H, G, L.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using LowLevelGraphics.ColorSpaces;

namespace LowLevelGraphics.ColorSpaces
{
    /*Farbraum aus "A new Colour Constancy Algorithm", 1999
     */
    [DebuggerDisplay("H: {m_H}, G: {m_G}, Ö: {m_L}")]
    public class HGL : AbstractColorSpace
    {
        protected double m_H = 0; // log(R*B*G)/3
        protected double m_G = 0; // log(R)-log(G)
        protected double m_L = 0; //log(B) - (log(G)+log(R))/2 

        public HGL(Color _color)
            : base(_color)
        {

        }

        /// <summary>
        /// m_Color is not set here, so it stays Transparent.
        /// </summary>
        public HGL(double _H, double _G, double _L)
        {
            m_H = _H;
            m_G = _G;
            m_L = _L;
        }

        /// <summary>
        /// Copies the stored colour and components as they are, without calling CalcValues.
        /// </summary>
        internal HGL(HGL _irgby)
        {
            m_Color = _irgby.m_Color;
            m_H = _irgby.m_H;
            m_G = _irgby.m_G;
            m_L = _irgby.m_L;
        }

        public static explicit operator HGL(Color _color)
        {
            return new HGL(_color);
        }

        public double H
        {
            get
            {
                return m_H;
            }
            set
            {
                m_H = value;
            }
        }

        public double G
        {
            get
            {
                return m_G;
            }
            set
            {
                m_G = value;
            }
        }
        public double L
        {
            get
            {
                return m_L;
            }
            set
            {
                m_L = value;
            }
        }

        public override AbstractColorSpace Normalize()
        {
            return base.Normalize();

        }

        protected override void CalcValues()
        {
            // Math.Log(0) is negative infinity, so a zero channel makes H infinite and can make G
            // or L infinite or NaN; for example R = G = 0 gives G = -inf - -inf = NaN. For R = G =
            // B = 1 every log is 0, so H, G and L are all 0.
            m_H = (Math.Log(m_Color.R) + Math.Log(m_Color.B) + Math.Log(m_Color.G)) / 3; // log(R*B*G)/3
            m_G = Math.Log(m_Color.R) - Math.Log(m_Color.G); // log(R)-log(G)
            m_L = Math.Log(m_Color.B) - (Math.Log(m_Color.G) + Math.Log(m_Color.R)) / 2; //log(B) - (log(G)+log(R))/2 
        }

        public override Color ToColor()
        {
            return Color.FromArgb(0,0,0);



        }

        public override object[] GetValues()
        {
            return new object[] { m_H, m_G, m_L };
        }

        public override void SetValues(object[] _aObject)
        {
            // The unboxing casts need boxed doubles; a boxed int or float throws
            // InvalidCastException, and an array shorter than three throws
            // IndexOutOfRangeException.
            m_H = (double)_aObject[0];
            m_G = (double)_aObject[1];
            m_L = (double)_aObject[2];
        }

        public override string ToString()
        {
            return string.Format("Color: H: {0}, G: {1}, L: {2}", m_H, m_G, m_L);
        }

        public override object Clone()
        {
            return new HGL(this);
        }
    }
}
