/*
 * Converts between 8-bit sRGB and CIE XYZ (2° observer, illuminant D65) on a scale where white has
 * Y = 100. CalcValues linearizes each channel of m_Color and applies the RGB-to-XYZ matrix.
 * ToColor applies the inverse matrix, re-encodes gamma and clamps. CIELab, CIELuv and HunterLab
 * read X, Y and Z from instances built on a color. CIELuv and HunterLab also create instances from
 * numbers to get their RGB result.
 */
using System;
using System.Drawing;
using System.Diagnostics;

namespace LowLevelGraphics.ColorSpaces
{
    /// <summary>
    /// Implementiert den CIE XYZ-Farbraum.<br></br>
    /// <br></br>
    /// useful resources:<br></br>
    /// http://www.easyrgb.com/index.php?X=MATH<br></br>
    /// http://en.wikipedia.org/wiki/N-tuple and http://en.wikipedia.org/wiki/Ordered_pair<br></br>
    /// http://de.wikipedia.org/wiki/CIE-Normvalenzsystem <br></br>
    /// </summary>
    [DebuggerDisplay("X: {m_X}, Y: {m_Y}, Z: {m_Z}")]
    public class CIEXYZ : AbstractColorSpace
    {
        protected double m_X = 0;
        protected double m_Y = 0;
        protected double m_Z = 0;

        /// <summary>
        /// Initialisiert eine neue Instanz der CIEXYZ-Klasse.
        /// </summary>
        public CIEXYZ(Color _color)
            : base(_color)
        {
        }
        /// <summary>
        /// Initialisiert eine neue Instanz der CIEXYZ-Klasse.
        /// </summary>
        /// <param name="_x"></param>
        /// <param name="_y"></param>
        /// <param name="_z"></param>
        public CIEXYZ(double _x, double _y, double _z)
        {
            m_X = _x;
            m_Y = _y;
            m_Z = _z;
        }

        internal CIEXYZ()
        {

        }

        internal CIEXYZ(CIEXYZ _xyz)
        {
            m_Color = _xyz.m_Color;
            m_X = _xyz.m_X;
            m_Y = _xyz.m_Y;
            m_Z = _xyz.m_Z;
        }

        public static explicit operator CIEXYZ(Color _color)
        {
            return new CIEXYZ(_color);
        }

        public double Y
        {
            get { return m_Y; }
            set { m_Y = value; }
        }
        public double X
        {
            get { return m_X; }
            set { m_X = value; }
        }
        public double Z
        {
            get { return m_Z; }
            set { m_Z = value; }
        }

        protected override void CalcValues()
        {
            double r = m_Color.R;
            double g = m_Color.G;
            double b = m_Color.B;

            // Method 1:
            double vRed = r / 255.0;  // RGB from 0 to 255
            double vGreen = g / 255.0;
            double vBlue = b / 255.0;

            // Removes the sRGB gamma: values up to 0.04045 are divided by 12.92, and larger ones
            // use the 2.4 power curve. A channel of 128 gives 0.50196 and then about 0.2159.
            if (vRed > 0.04045)
                vRed = Math.Pow((vRed + 0.055) / 1.055, 2.4);
            else
                vRed = vRed / 12.92;
            if (vGreen > 0.04045)
                vGreen = Math.Pow((vGreen + 0.055) / 1.055, 2.4);
            else
                vGreen = vGreen / 12.92;
            if (vBlue > 0.04045)
                vBlue = Math.Pow((vBlue + 0.055) / 1.055, 2.4);
            else
                vBlue = vBlue / 12.92;

            // Scaling by 100 puts white at Y = 100, the reference value that the CIELab and CIELuv
            // conversions divide by.
            vRed = vRed * 100;
            vGreen = vGreen * 100;
            vBlue = vBlue * 100;

            // observer. = 2°, Illuminant = D65
            m_X = (vRed * 0.4124 + vGreen * 0.3576 + vBlue * 0.1805);
            // The Y row adds up to 1, so a gray of 128,128,128 yields Y of about 21.59, and white
            // gives X ≈ 95.05, Y = 100, Z ≈ 108.9.
            m_Y = (vRed * 0.2126 + vGreen * 0.7152 + vBlue * 0.0722);
            m_Z = (vRed * 0.0193 + vGreen * 0.1192 + vBlue * 0.9505);
        }
        public override Color ToColor()
        {
            // method 2:
            double vX = m_X / 100f;
            // These divisions undo the scaling by 100 in CalcValues, because the inverse matrix
            // below expects X, Y and Z on 0..1.
            double vY = m_Y / 100f;
            double vZ = m_Z / 100f;

            // observer. = 2°, Illuminant = D65
            double vR = vX * 3.2406 + vY * -1.5372 + vZ * -0.4986;
            double vG = vX * -0.9689 + vY * 1.8758 + vZ * 0.0415;
            double vB = vX * 0.0557 + vY * -0.204 + vZ * 1.057;

            // Negative linear values skip Math.Pow through the else branch, where 12.92 times the
            // value stays negative and the clamp below sets it to 0.
            if (vR > 0.0031308)
                vR = 1.055 * Math.Pow(vR, 1 / 2.4) - 0.055;
            else
                vR = 12.92 * vR;
            if (vG > 0.0031308)
                vG = 1.055 * Math.Pow(vG, 1.0 / 2.4) - 0.055;
            else
                vG = 12.92 * vG;
            if (vB > 0.0031308)
                vB = 1.055 * Math.Pow(vB, 1.0 / 2.4) - 0.055;
            else
                vB = 12.92 * vB;

            double R = vR * 255f;
            double G = vG * 255f;
            double B = vB * 255f;

            // Out-of-gamut XYZ values can give channels above 255 or below 0, and clamping keeps
            // Color.FromArgb from throwing. The int casts truncate, so a round trip can end one
            // below the original channel.
            if (R < 0) R = 0;
            if (R > 255) R = 255;
            if (G < 0) G = 0;
            if (G > 255) G = 255;
            if (B < 0) B = 0;
            if (B > 255) B = 255;

            return Color.FromArgb((int)R, (int)G, (int)B);
        }
        public override string ToString()
        {
            return string.Format("Color X = {0}, Y = {1}, Z = {2}", m_X, m_Y, m_Z);
        }
        public override object[] GetValues()
        {
            return new object[] { m_X, m_Y, m_Z };
        }
        public override void SetValues(object[] _aObject)
        {
            // Elements must be boxed doubles in the order X, Y, Z.
            m_X = (double)_aObject[0];
            m_Y = (double)_aObject[1];
            m_Z = (double)_aObject[2];
        }
        public override object Clone()
        {
            return new CIEXYZ(this);
        }
    }
}
