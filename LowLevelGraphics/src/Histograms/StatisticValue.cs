using System.Drawing;

namespace LowLevelGraphics.Histograms
{
    /// <summary>
    /// Holds one pixel's color, its position and values derived from it. Fields keep -1 until they
    /// are calculated.
    /// </summary>
    public class StatisticValue
    {

        #region defaults
        /// <summary>
        /// Stores the color of the current pixel.
        /// </summary>
        public Color m_Color = Color.Transparent;

        /// <summary>
        /// Stores the grayvalue of the current pixel
        /// </summary>
        internal int m_nGrayValue = -1;

        /// <summary>
        /// Store the pixel value of the current pixel.
        /// </summary>
        private Point m_ptPixel = Point.Empty;

       

        /// <summary>Stores the Red Channel value of the current pixel</summary>
        internal int m_R = -1;
        /// <summary>Stores the Green Channel value of the current pixel</summary>
        internal int m_G = -1;
        /// <summary>Stores the Blue Channel value of the current pixel</summary>
        internal int m_B = -1;
        /// <summary>Stores the Alpha Channel value of the current pixel</summary>
        internal int m_A = -1;


        /// <summary>
        /// Luminance Value for this pixel
        /// </summary>
        internal float m_fLuminance = -1f;

        /// <summary>
        /// Hue of HSB Color System
        /// </summary>
        internal float m_fHue = -1f;

        /// <summary>
        /// Saturation of HSB Color System
        /// </summary>
        internal float m_fSaturation = -1f;

        /// <summary>
        /// Brightness of HSB Color System
        /// </summary>
        internal float m_fBrightness = -1f;

        /// <summary>
        /// Sum of R+G+B
        /// </summary>
        internal int m_nSumRGB = -1;

        /// <summary>
        /// Sum of A+R+G+B
        /// </summary>
        internal int m_nSumARGB= -1;

        /// <summary>
        /// Mul of RxGxB
        /// </summary>
        internal int m_nMulRGB = -1;

        /// <summary>
        /// Mul of AxRxGxB
        /// </summary>
        internal int m_nMulARGB= -1;
        #endregion

        /// <summary>
        /// With _bNocalculate set, only the color is stored; the position stays empty and every
        /// derived value stays at -1.
        /// </summary>
        internal StatisticValue(Color _color, Point _ptPixel, bool _bNocalculate)
        {
            m_Color = _color;
            if (!_bNocalculate)
                CalculateValues(_color, _ptPixel);
        }

        /// <summary>
        /// Constructs a new instance of a statistic value
        /// </summary>
        ///
        /// <param name="_color">Color of the point</param>
        ///
        public StatisticValue(Color _color)
            : this (_color, Point.Empty)
        {
        }

        /// <summary>
        /// Constructs a new instance of a statistic value
        /// </summary>
        ///
        /// <param name="_color">Color of the point</param>
        /// <param name="_ptPixel">Position of the Pixel</param>
        ///
        public StatisticValue(Color _color, Point _ptPixel)
        {
            CalculateValues(_color, _ptPixel);
        }

        private  void CalculateValues(Color _color, Point _ptPixel)
        {
            m_Color = _color;
            m_ptPixel = _ptPixel;

            m_R = m_Color.R;
            m_G = m_Color.G;
            m_B = m_Color.B;
            m_A = m_Color.A;

            m_fLuminance = ColorFunctions.GetLuminance(m_Color);
            m_fHue = m_Color.GetHue();
            m_fSaturation = m_Color.GetSaturation();
            m_fBrightness = m_Color.GetBrightness();
            // Sums are at most 765 for RGB and 1020 for ARGB.
            m_nSumRGB = (m_Color.R + m_Color.G + m_Color.B);
            m_nSumARGB = (m_Color.A + m_Color.R + m_Color.G + m_Color.B);
            // The product reaches 255^3, about 16.6 million, which fits in an int.
            m_nMulRGB = (m_Color.R * m_Color.G * m_Color.B);
            // 255^4 is about 4.2 billion and wraps to a negative int for bright opaque colors,
            // since the calculation is unchecked.
            m_nMulARGB = (m_Color.A * m_Color.R * m_Color.G * m_Color.B);
        }

        #region Properties
        /// <summary>
        /// Red Color Channel
        /// </summary>
        public int R
        {
            get { return m_R; }
        }

        /// <summary>
        /// Green Color Channel
        /// </summary>
        public int G
        {
            get { return m_G; }
        }

        /// <summary>
        /// Blue Color Channel
        /// </summary>
        public int B
        {
            get { return m_B; }
        }
        
        /// <summary>
        /// Alpha Channel of ARGB
        /// </summary>
        public int A
        {
            get { return m_A; }
        }

        /// <summary>Color Information</summary>
        public Color Color
        {
            get { return m_Color;}
        }

        /// <summary>Pixel Position</summary>
        public Point Point
        {
            get { return m_ptPixel; }
        }

        /// <summary>The X Axis Position of that Pixel</summary>
        public int X
        {
            get { return m_ptPixel.X; }
        }

        /// <summary>The Y Axis Position of that Pixel</summary>
        public int Y
        {
            get { return m_ptPixel.Y; }
        }

        /// <summary>
        /// Gets the luminance of the pixel
        /// </summary>

        public float Luminance
        {
            get { return m_fLuminance; }
        }

        /// <summary>Hue</summary>
        public float Hue
        {
            get { return m_fHue; }
        }

        /// <summary>Saturation</summary>
        public float Saturation
        {
            get { return m_fSaturation; }
        }

        /// <summary>Brightness</summary>
        public float Brightness
        {
            get { return m_fBrightness; }
        }

        /// <summary>The colors integer value</summary>
        public int ColorValue
        {
            // Packed ARGB integer; it is negative when alpha is 128 or more.
            get { return m_Color.ToArgb(); }
        }

        /// <summary>The gray value of a color</summary>
        public int GrayValue
        {
            // Keeps its default of -1 here; none of these constructors sets it.
            get { return m_nGrayValue; }
        }

        /// <summary>Color.R+Color.G+Color.B</summary>
        public int SumRGB
        {
            get { return m_nSumRGB; }
        }

        /// <summary>Color.R+Color.G+Color.B+Color.A</summary>
        public int SumARGB
        {
            get { return m_nSumARGB; }
        }

        /// <summary>Color.R*Color.G*Color.B</summary>
        public int MulRGB
        {
            // Computed from the stored color on every call, so it is filled in even when the
            // cached m_nMulRGB was never calculated.
            get { return m_Color.R * m_Color.G * m_Color.B; }
        }

        /// <summary>Color.A*Color.R*Color.G*Color.B</summary>
        public int MulARGB
        {
            get { return m_Color.A * m_Color.R * m_Color.G * m_Color.B; }
        }

        #endregion
    }
}
