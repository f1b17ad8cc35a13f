/*
 * Describes a colour by two values: m, the mean of R, G and B, and s, the distance from that mean
 * to R or to B. Which of the two s measures depends on whether G lies above the average of B and
 * R. Both values are computed by CalcValues when the object is built from a Color. The two-float
 * constructor and SetValues set them directly, in the order m then s.
 */
using System;
using System.Diagnostics;
using System.Drawing;

namespace LowLevelGraphics.ColorSpaces
{
    [DebuggerDisplay("m: {m_fM}, s: {m_fS}")]
    public class L1Norme : AbstractColorSpace
    {
        protected float m_fS = 0;
        protected float m_fM = 0;

        public L1Norme()
        {

        }

        public L1Norme(Color _color)
            : base(_color)
        {

        }

        public L1Norme(float _fM, float _fS)
        {
            m_fM = _fM;
            m_fS = _fS;
 
        }

        /// <summary>
        /// Copies only the two values; m_Color stays Transparent.
        /// </summary>
        internal L1Norme(L1Norme _sRGB)
        {
            m_fS = _sRGB.m_fS;
            m_fM = _sRGB.m_fM;
        }

        public static explicit operator L1Norme(Color _color)
        {
            return new L1Norme(_color);
        }

        public float m
        {
            get
            {
                return m_fM;
            }
            set
            {
                m_fM = value;
            }
        }

        public float s
        {
            get
            {
                return m_fS;
            }
            set
            {
                m_fS = value;
            }
        }

        protected override void CalcValues()
        {
            int R = m_Color.R;
            int G = m_Color.G;
            int B = m_Color.B;
            // The float literal makes this a float division, so e.g. 1 + 1 + 2 gives 1.333… rather
            // than 1.
            m_fM = (R + G + B) / 3f;
            // The two conditions are complementary, so exactly one branch runs. Example: R=200,
            // G=100, B=50 gives m≈116.67; 250 is not below 200, so s=R−m≈83.33. For R=10, G=200,
            // B=30, m=80 and 40<400, so s=m−B=50.
            if (!(B + R < 2 * G))
            {
                // When B+R >= 2G, s is R minus the channel mean m.
                s = 1f * (R - m_fM);
            }
            if (B + R < 2 * G)
            {
                // Otherwise s is the channel mean m minus B.
                s = 1f * (m_fM - B);
            }
            m_fS= s;
        }

        public override Color ToColor()
        {
            throw new NotSupportedException();
        }
        public override object[] GetValues()
        {
            return new object[] {m_fM,m_fS};
        }

        public override void SetValues(object[] _aObject)
        {
            // The casts need boxed floats; boxed doubles throw InvalidCastException.
            m_fM=(float)_aObject[0];
            m_fS=(float)_aObject[1];
        }
    }
}
