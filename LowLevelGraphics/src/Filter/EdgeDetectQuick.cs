using System.Drawing;
using System.Drawing.Imaging;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Quick edge detection. It uses the following convolution kernel
    /// 
    ///  [ -1 -1 -1 ]
    ///  [  0  0  0 ]
    ///  [ +1 +1 +1 ]
    ///  
    /// </summary>
    public class EdgeDetectQuick : BaseImageFilter
    {
        /// <summary>
        /// Added to every result. A value of 127 keeps negative responses visible as darker than
        /// mid-gray.
        /// </summary>
        protected byte m_nOffset = 127;

        public EdgeDetectQuick()
            : base()
        {
        }

        public EdgeDetectQuick(byte _Offset)
            : base()
        {
            m_nOffset = _Offset;
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="EdgeDetectQuick"/> Klasse.
        /// </summary>
        /// <param name="_edgeDetectQuick">Das EdgeDetectQuick.</param>
        internal EdgeDetectQuick(EdgeDetectQuick _edgeDetectQuick)
            : base()
        {
            this.m_nOffset = _edgeDetectQuick.m_nOffset;
        }

        public byte Offset
        {
            get
            {
                return m_nOffset;
            }
            set
            {
                m_nOffset = value;
            }
        }

        /// <summary>
        /// Bearbeitet ein Bild.
        /// </summary>
        /// <param name="_bitmap">Das Ausgangsbitmap.</param>
        /// <returns>Ein bearbeitetes Bitmap nach Anwendung des Filters.</returns>
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            CConvMatrix cm = new CConvMatrix();

            cm.TopLeft = -1;
            cm.TopMid = -1;
            cm.TopRight = -1;

            // The middle row is 0, so only the rows above and below count.
            cm.MidLeft = 0;
            cm.Pixel = 0;
            cm.MidRight = 0;

            // The weights sum to 0, so a flat area gives exactly Offset. A bright-below edge of
            // 100 gives 127 + 300, which depends on Convolution3x3 to clamp.
            cm.BottomLeft = 1;
            cm.BottomMid = 1;
            cm.BottomRight = 1;

            // new value = original value + offset
            cm.Offset = m_nOffset;

            // apply the filter
            Convolution3x3 conv = new Convolution3x3(cm);
            // Works in place; the same bitmap is returned.
            conv.Execute(_bitmap);

            return _bitmap;
        }

        public override object Clone()
        {
            return new EdgeDetectQuick(this);
        }
    }
}
