/*
 * Replaces each pixel with a gray value built from two of its R, G and B channels by one
 * arithmetic or bitwise operation, and writes it back into the same bitmap. The constructor or the
 * Channel property picks the two channel indexes, and m_Mode picks the operation. Execute walks
 * every pixel row by row. Clone gives the copy the same channel array object as the source.
 */
using System;
using System.Drawing;

namespace LowLevelGraphics.Filter.Colors
{
    public class ChannelMath : BaseImageFilter
    {
        /// <summary>
        /// These are indexes into the per-pixel {R, G, B} array built in Execute, so 0 is R, 1 is G
        /// and 2 is B. Any other value makes the lookup throw IndexOutOfRangeException.
        /// </summary>
        protected int[] m_aChannel = new int[2];
        /// <summary>
        /// This is the default operation, and no member of this class sets another one.
        /// </summary>
        protected MODE m_Mode = MODE.ADD;

        public ChannelMath(int _nChannel1, int _nChannel2)
        {
            m_aChannel[0] = _nChannel1;
            m_aChannel[1] = _nChannel2;
        }

        internal ChannelMath(ChannelMath _channelMath)
        {
            m_aChannel = _channelMath.m_aChannel;
        }

        #region IImageFilter Members

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            int nWidth = _bitmap.Width;
            int nHeight = _bitmap.Height;

            for (int y = 0; y < nHeight; y++)
            {
                for (int x = 0; x < nWidth; x++)
                {
                    Color paC = _bitmap.GetPixel(x, y);
                    int[] ChannelContent = new int[3] { paC.R, paC.G, paC.B };
                    // -1 is left only when m_Mode matches none of the cases below.
                    int nResult = -1;

                    switch (m_Mode)
                    {
                        case MODE.ADD:
                            // Results are not clamped here. ADD of 200 and 100 gives 300, and
                            // SUBTRACT of 100 and 200 gives -100, and SetGrayPixel receives them
                            // unchanged.
                            nResult = ChannelContent[m_aChannel[0]] + ChannelContent[m_aChannel[1]];
                            break;
                        case MODE.SUBTRACT:
                            nResult = ChannelContent[m_aChannel[0]] - ChannelContent[m_aChannel[1]];
                            break;
                        case MODE.DIVIDE:
                            // This is integer division, so 200 / 60 gives 3. A zero second channel
                            // throws DivideByZeroException, here and in MODULO.
                            nResult = ChannelContent[m_aChannel[0]] / ChannelContent[m_aChannel[1]];
                            break;
                        case MODE.MODULO:
                            nResult = ChannelContent[m_aChannel[0]] % ChannelContent[m_aChannel[1]];
                            break;
                        case MODE.AND:
                            nResult = ChannelContent[m_aChannel[0]] & ChannelContent[m_aChannel[1]];
                            break;
                        case MODE.OR:
                            nResult = ChannelContent[m_aChannel[0]] | ChannelContent[m_aChannel[1]];
                            break;
                        case MODE.XOR:
                            nResult = ChannelContent[m_aChannel[0]] ^ ChannelContent[m_aChannel[1]];
                            break;
                        case MODE.MINIMUM:
                            nResult = Math.Min(ChannelContent[m_aChannel[0]], ChannelContent[m_aChannel[1]]);
                            break;
                        case MODE.MAXIMUM:
                            nResult = Math.Max(ChannelContent[m_aChannel[0]], ChannelContent[m_aChannel[1]]);
                            break;
                        case MODE.DIFFERENCE:
                            nResult = Math.Abs(ChannelContent[m_aChannel[0]] - ChannelContent[m_aChannel[1]]);
                            break;
                    }
                    // The result is written in place, so the bitmap passed in is also the one
                    // returned.
                    _bitmap.SetGrayPixel(x, y, nResult);
                }
            }

            return _bitmap;
        }

        #endregion

        /// <summary>
        /// The property gets and sets the array object itself, so changing its elements changes the
        /// channels the filter reads.
        /// </summary>
        public int[] Channel
        {
            get { return m_aChannel; }
            set { m_aChannel = value; }
        }

        #region ICloneable Members

        public override object Clone()
        {
            return new ChannelMath(this);
        }

        #endregion
    }
}
