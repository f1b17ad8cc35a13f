using System.Drawing;
using System.Diagnostics;

namespace LowLevelGraphics.ColorSpaces
{
    /// <summary>
    /// Implementiert den CMY-Farbraum.<br></br>
    /// <br></br>
    /// useful resources:<br></br>
    /// http://en.wikipedia.org/wiki/CMYK_color_model#Conversion<br></br>
    /// </summary>
    [DebuggerDisplay("C: {m_C}, M: {m_M}, Y: {m_Y}")]
    public class XYZ : AbstractColorSpace
    {
        /// <summary>
        /// The class named XYZ holds the CMY values as integers; CMY only derives from it.
        /// </summary>
        protected int m_C = 0;
        protected int m_M = 0;
        protected int m_Y = 0;

        /// <summary>
        /// Initialisiert eine neue Instanz der CMY-Klasse.
        /// </summary>
        public XYZ(Color _color)
            : base(_color)
        {
        }
        /// <summary>
        /// Initialisiert eine neue Instanz der CMY-Klasse.
        /// </summary>
        /// <param name="_C"></param>
        /// <param name="_M"></param>
        /// <param name="_Y"></param>
        public XYZ(int _C, int _M, int _Y)
        {
            m_C = _C;
            m_M = _M;
            m_Y = _Y;
        }

        internal XYZ(XYZ _ciexyz)
        {
            m_Color = _ciexyz.m_Color;
            m_C = _ciexyz.m_C;
            m_M = _ciexyz.m_M;
            m_Y = _ciexyz.m_Y;
        }

        public static explicit operator XYZ(Color _color)
        {
            return new XYZ(_color);
        }

        public int C
        {
            get { return m_C; }
            set { m_C = value; }
        }
        public int M
        {
            get { return m_M; }
            set { m_M = value; }
        }
        public int Y
        {
            get { return m_Y; }
            set { m_Y = value; }
        }
        
        protected override void CalcValues()
        {
            // Inverts each 0..255 channel, so the results also range over 0..255.
            m_C = (255 - m_Color.R);
            m_M = (255 - m_Color.G);
            m_Y = (255 - m_Color.B);
        }
        /// <summary>
        /// Returns null instead of a normalised instance, so callers have to check for null.
        /// </summary>
        public override AbstractColorSpace Normalize()
        {
            return null;
        }
        /// <summary>
        /// Reads C, M and Y, so values set through the properties or SetValues change the result.
        /// </summary>
        public override System.Drawing.Color ToColor()
        {
            int r = (255 - m_C);
            int g = (255 - m_M);
            int b = (255 - m_Y);

            // Values set through C, M or Y may lie outside 0..255, and this clamp keeps the result in range.
            if (r < 0) r = 0;
            if (r > 255) r = 255;
            if (g < 0) g = 0;
            if (g > 255) g = 255;
            if (b < 0) b = 0;
            if (b > 255) b = 255;

            return Color.FromArgb(r, g, b);
        }
        public override object[] GetValues()
        {
            return new object[] { m_C, m_M, m_Y };
        }
        public override void SetValues(object[] _aObject)
        {
            // Each element must be a boxed int; a boxed double throws.
            m_C = (int)_aObject[0];
            m_M = (int)_aObject[1];
            m_Y = (int)_aObject[2];
        }
        public override object Clone()
        {
            return new XYZ(this);
        }
    }
    /// <summary>
    /// Implementiert den CMY-Farbraum.<br></br>
    /// <br></br>
    /// useful resources:<br></br>
    /// http://en.wikipedia.org/wiki/CMYK_color_model#Conversion<br></br>
    /// </summary>
    [DebuggerDisplay("C: {m_C}, M: {m_M}, Y: {m_Y}")]
    public class CMY : XYZ
    {
        /// <summary>
        /// Initialisiert eine neue Instanz der CMY-Klasse.
        /// </summary>
        public CMY(Color _color)
            : base(_color)
        {
        }
        /// <summary>
        /// Initialisiert eine neue Instanz der CMY-Klasse.
        /// </summary>
        /// <param name="_C"></param>
        /// <param name="_M"></param>
        /// <param name="_Y"></param>
        public CMY(int _C, int _M, int _Y)
            : base(_C, _M, _Y)
        {
        }

        public static explicit operator CMY(Color _color)
        {
            return new CMY(_color);
        }
    }
}
