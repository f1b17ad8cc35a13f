using System.Drawing;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Marks transitions: a pixel becomes foreground where its value differs from that of its right
    /// or its lower neighbour, background elsewhere. The value is the one
    /// Definitions.ColorCalculationDictionary gives for the EXPERIMENTAL1 mode; in mode DEFAULT
    /// (the default) the colours themselves are compared. After a threshold this leaves the edges of
    /// the bars (BarcodeEdges).
    /// </summary>
    public class Experimental1 : BaseForeBackgroundColorFilter
    {
        protected EXPERIMENTAL1 M_EXPERIMENTAL1 = EXPERIMENTAL1.DEFAULT;

        public Experimental1()
        {
        }

        internal Experimental1(Experimental1 _experimental1)
        {
            M_EXPERIMENTAL1 = _experimental1.M_EXPERIMENTAL1;
            m_ColorForeground = _experimental1.m_ColorForeground;
            m_ColorBackground = _experimental1.m_ColorBackground;
        }

        public EXPERIMENTAL1 Mode
        {
            get { return M_EXPERIMENTAL1; }
            set { M_EXPERIMENTAL1 = value; }
        }

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            int nHeight = _bitmap.Height;
            int nWidth = _bitmap.Width;
            ColorCalculation calculation = M_EXPERIMENTAL1 == EXPERIMENTAL1.DEFAULT
                ? null
                : Definitions.ColorCalculationDictionary[M_EXPERIMENTAL1];

            Color[,] aColor = new Color[nWidth, nHeight];
            for (int y = 0; y < nHeight; y++)
            {
                for (int x = 0; x < nWidth; x++)
                {
                    aColor[x, y] = _bitmap.GetPixel(x, y);
                }
            }

            for (int y = 0; y < nHeight; y++)
            {
                for (int x = 0; x < nWidth; x++)
                {
                    bool bEdge = (x + 1 < nWidth && Differs(calculation, aColor[x, y], aColor[x + 1, y]))
                        || (y + 1 < nHeight && Differs(calculation, aColor[x, y], aColor[x, y + 1]));
                    _bitmap.SetPixel(x, y, bEdge ? m_ColorForeground : m_ColorBackground);
                }
            }
            return _bitmap;
        }

        private static bool Differs(ColorCalculation _calculation, Color _color1, Color _color2)
        {
            return _calculation == null ? _color1.ToArgb() != _color2.ToArgb() : _calculation(_color1) != _calculation(_color2);
        }

        public override object Clone()
        {
            return new Experimental1(this);
        }
    }
}
