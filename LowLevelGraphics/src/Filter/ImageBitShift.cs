/*
 * Shifts or rotates the bits of one byte per pixel and writes it back, in place, as an opaque
 * gray. Execute derives the distance and direction from BitShiftLeft. DoBitShift takes the lowest
 * byte of ColorFunctions.ToIntRGB for each pixel and shifts it or, with Wrap, rotates it. It then
 * keeps eight bits, applies scale and offset, clamps to 0 to 255 and copies the value into all
 * three channels.
 */
using System;
using System.Drawing;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Extensions: Bitshift
    /// </summary>
    public class ImageBitShift : BaseImageFilter
    {
        protected bool m_bIsColored;

        protected int m_nBitShiftLeft = 1;
        /// <summary>
        /// When true, bits pushed out of one end of the byte come back in at the other.
        /// </summary>
        protected bool m_bWrap = false;
        protected int m_nConstant = 0;


        #region construction
        public ImageBitShift(){}

        public ImageBitShift(int _nBitShiftLeft) 
            : this(0, _nBitShiftLeft, false){}


        public ImageBitShift(int _nConstant, int _nBitShiftLeft, bool _bWrap): this()
        {
            m_nConstant = _nConstant;
            m_nBitShiftLeft = _nBitShiftLeft;
            m_bWrap = _bWrap;
        }

        internal ImageBitShift(ImageBitShift _imageBitShift)
        {
            m_nConstant = _imageBitShift.m_nConstant;
            m_nBitShiftLeft = _imageBitShift.m_nBitShiftLeft;
            m_bWrap = _imageBitShift.m_bWrap;
        }
        #endregion

        #region properties
        public bool IsColored
        {
            get { return m_bIsColored; }
            set { m_bIsColored = value; }
        }
        public int BitShiftLeft 
        { 
            get { return m_nBitShiftLeft;} 
            set { m_nBitShiftLeft = value;}
        }

        public bool Wrap 
        { 
            get { return m_bWrap;} 
            set { m_bWrap = value;}
        }
        #endregion

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            // A negative BitShiftLeft shifts to the right by its amount.
            DoBitShift(_bitmap, Math.Abs(m_nBitShiftLeft), m_nBitShiftLeft >= 0, m_bWrap, 0f, 1f);
            return _bitmap;
        }

        #region doBitshift
        /// <summary>
        /// A distance of 0 returns the byte unchanged in both modes: left uses mask 0, and right
        /// uses mask 0xFF with a shift of 8 that the final mask drops.
        /// </summary>
        private void DoBitShift(UnsafeBitmap _bitmap, int nConstant, bool bShiftLeft, 
            bool bWrap, float fOffset, float fScale)
        {
            int x;
            int nRes = 0;
            int[] aConstants = new int[9];
            // Reduces the distance to 0 to 7, so 8 - nConstant below stays within the nine-entry
            // table; a distance of 9 acts as 1.
            nConstant %= 0x08;

            // Entry n masks the top n bits of a byte: entry 3 is 0xE0, binary 11100000.
            aConstants[0] = 0x00;
            aConstants[1] = 0x80;
            aConstants[2] = 0xC0;
            aConstants[3] = 0xE0;
            aConstants[4] = 0xF0;
            aConstants[5] = 0xF8;
            aConstants[6] = 0xFC;
            aConstants[7] = 0xFE;
            aConstants[8] = 0xFF;

            #region setup
            UnsafeBitmap bmpRetVal = _bitmap;


            uint nRetVal = 0;

            int nHeight = bmpRetVal.Height;
            int nWidth = bmpRetVal.Width;

            #endregion

            for (int y = 0; y < nHeight; y++)
            {
                for (int x1 = 0; x1 < nWidth; x1++)
                {
                    Color col = bmpRetVal.GetPixel(x1, y);
                    int nTemp = ColorFunctions.ToIntRGB(col);

                    if (bWrap == false)
                    {
                        x = nTemp & 0xff;

                        if (bShiftLeft)
                        {
                            // Without wrap, 0xB5 shifted left by 3 is 0x5A8, which the mask below
                            // cuts to 0xA8; shifted right by 3 it gives 0x16.
                            nRes = x << nConstant;
                        }
                        else
                        {
                            nRes = x >> nConstant;
                        }
                        nRes &= 0xFF;
                        // Execute passes a scale of 1 and an offset of 0, so this step and the
                        // clamp leave the value unchanged.
                        nRes = (int)(fScale * nRes + fOffset);
                        if (nRes > 255) nRes = 255;
                        if (nRes < 0) nRes = 0;

                        // The + operations bind tighter than |, so the alpha 0xFF is joined to
                        // three copies of nRes; nRes = 0xAD gives 0xFFADADAD.
                        nRetVal = (uint)(0xFF000000 | nRes + (nRes << 16) + (nRes << 8));
                        bmpRetVal.SetPixel(x1, y, Color.FromArgb((int)nRetVal));
                    }
                    else if (bWrap == true)
                    {
                        x = nTemp & 0xff;
                        int nT2;
                        if (bShiftLeft)
                        {
                            nRes = 0;
                            // Rotate left by 3 of 0xB5 (10110101): the top three bits 101 move
                            // down to 5, the shifted byte 0x5A8 ORed with 5 gives 0x5AD, and
                            // masking leaves 0xAD (10101101).
                            nT2 = aConstants[nConstant] &
                                                     x;
                            nT2 >>= 8 - nConstant;
                            nRes = x << nConstant;
                            nRes |= nT2;

                        }
                        else
                        {
                            nRes = 0;
                            // Rotate right by n is a rotate left by 8 - n.
                            nT2 = aConstants[8 - nConstant] &
                                                     x;
                            // Rotate right by 3 of 0xB5: mask 0xF8 keeps 0xB0, shifted down to
                            // 0x16; 0xB5 << 5 is 0x16A0, ORed to 0x16B6, masked to 0xB6
                            // (10110110).
                            nT2 >>= nConstant;
                            nRes = x << (8 - nConstant);
                            nRes |= nT2;
                        }
                        nRes &= 0xFF;
                        nRes = (int)(fScale * nRes + fOffset);
                        if (nRes > 255) nRes = 255;
                        if (nRes < 0) nRes = 0;

                        nRetVal = (uint)(0xFF000000 | nRes + (nRes << 16) + (nRes << 8));
                        bmpRetVal.SetPixel(x1, y, Color.FromArgb((int)nRetVal));
                    }
                }
            }

        }
        #endregion
        #region ICloneable Members

        public override object Clone()
        {
            return new ImageBitShift(this);
        }

        #endregion
    }
}
