/*
 * Binarises the bitmap in place on its locked bytes. For each pixel a delegate turns R, G and B
 * into one gray value, by default their mean. That value is compared with m_nThreshold: values
 * below it take the background colour and the rest take the foreground colour, both inherited from
 * Threshold.
 */
using System.Drawing.Imaging;

namespace LowLevelGraphics.Filter
{
    public class Threshold2 : Threshold
    {
        protected byte     m_nThreshold = 127;
        /// <summary>
        /// Replaceable through ThresholdDelegate. It receives the red, green and blue bytes and
        /// returns the gray value that is tested.
        /// </summary>
        protected Threshold2Delegate m_Threshold2Delegate = null;

        public Threshold2()
        {
            m_Threshold2Delegate = delegate( byte r, byte g, byte b )
                {
                    // The sum is computed as int, so it cannot overflow a byte. For example, (200
                    // + 100 + 30) / 3 = 110.
                    return (byte)( ( r + g + b ) / 3 );
                };
        }

        public Threshold2( byte _nThreshold ) : this()
        {
            m_nThreshold = _nThreshold;
        }
        
        /// <summary>
        /// Copies only the threshold. this() resets the delegate to the mean, so a custom delegate
        /// is not carried into Clone.
        /// </summary>
        internal Threshold2( Threshold2 _threshold2 ) : this()
        {
            m_nThreshold = _threshold2.m_nThreshold;
        }

        public Threshold2Delegate ThresholdDelegate
        {
            get
            {
                return m_Threshold2Delegate;
            }
            set
            {
                m_Threshold2Delegate = value;
            }
        }

        public byte Threshold
        {
            get
            {
                return m_nThreshold;
            }
            set
            {
                m_nThreshold = value;
            }
        }

        public unsafe override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            byte cr = m_ColorForeground.R;
            byte cg = m_ColorForeground.G;
            byte cb = m_ColorForeground.B;
            byte ca = m_ColorBackground.R;
            byte cga = m_ColorBackground.G;
            byte cb2 = m_ColorBackground.B;
            BitmapData data               = _bitmap.BitmapData;
            // p walks the raw bytes. Offsets 0, 1 and 2 are treated as blue, green and red.
            byte*      p                  = (byte*)(void*)data.Scan0;
            int        nOffset            = _bitmap.OffsetPointerIncrease;
            int        nBytesPerPixelCounter = _bitmap.BytesPerPixelCount;
            int        x = 0;
            int        y = 0;
            int        nHeight            = data.Height;
            int        nWidth             = data.Width;
            for (y = 0; y < nHeight; ++y)
            {
                for (x = 0; x < nWidth; ++x)
                {
                    // Calculate gray value and store it in all channels.
                    p[2] = p[1] = p[0] = m_Threshold2Delegate(p[2], p[1], p[0]);
                    // Strict comparison. With the default 127, gray 126 gets the background colour
                    // and gray 127 gets the foreground colour.
                    if (m_nThreshold > p[0])
                    {
                        p[0] = cb2;
                        p[1] = cga;
                        p[2] = ca;
                    }
                    else
                    {
                        p[0] = cb;
                        p[1] = cg;
                        p[2] = cr;
                    }
                    // Steps a full pixel, so any fourth (alpha) byte is left unchanged.
                    p += nBytesPerPixelCounter;
                }
                // Skips the padding at the end of each row, as reported by OffsetPointerIncrease.
                p += nOffset;
            }
            return _bitmap;
        }

        public override object Clone()
        {
            return new Threshold2( this );
        }

    }
}
