/*
 * Raises the red, green and blue channels of every pixel by fixed byte amounts, clipping at 255.
 * It uses the same unsafe pointer walk over the bitmap's locked pixel data as ColorFilter. The
 * amounts are set through the constructor, the Red, Green and Blue properties or the Color
 * property. The bitmap is changed in place and returned, and Clone copies the three amounts.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using LowLevelGraphics.ColorSpaces;

namespace LowLevelGraphics.Filter
{
    public class Colorize : BaseImageFilter
    {
        #region Constructor
        public Colorize(){}
        public Colorize(byte _red, byte _green, byte _blue)
        {
            m_nRed = _red;
            m_nGreen = _green;
            m_nBlue = _blue;
        }

        /// <summary>
        /// Library internal constructor for copying the object with out cloning the bitmap. 
        /// But to copy the bitmap with the object use the objects public clone method. 
        /// </summary>
        /// <param name="_colorize"></param>
        internal Colorize(Colorize _colorize)
        {
            m_nRed = _colorize.m_nRed;
            m_nGreen = _colorize.m_nGreen;
            m_nBlue = _colorize.m_nBlue;

        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Defaults of 10 per channel, so an unconfigured filter brightens each channel by 10.
        /// </summary>
        protected byte  m_nRed = 10;
        protected byte m_nGreen = 10;
        protected byte m_nBlue = 10;

        public Color Color
        {
            get { return Color.FromArgb(m_nRed, m_nGreen, m_nBlue); }
            // The alpha of the assigned color is discarded; reading Color gives an opaque color
            // built from the three amounts.
            set {
                    m_nRed = value.R;
                    m_nGreen = value.G;
                    m_nBlue = value.B;
                }
        }

        public byte Red
        {
            get { return m_nRed; }
            set { m_nRed = value; }
        }
        public byte Green
        {
            get { return m_nGreen; }
            set { m_nGreen = value; }
        }
        public byte Blue
        {
            get { return m_nBlue; }
            set { m_nBlue = value; }
        }
        #endregion

        #region Method
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            if (m_nRed < -255 || m_nRed > 255) return _bitmap;
            if (m_nGreen < -255 || m_nGreen> 255) return _bitmap;
            if (m_nBlue < -255 || m_nBlue> 255) return _bitmap;

            UnsafeBitmap bmSrc = _bitmap;
            BitmapData srcData = bmSrc.BitmapData;

            int stride = srcData.Stride;

            System.IntPtr Scan0 = srcData.Scan0;

            unsafe
            {
                // Points to the first byte of the first row; it advances by bytesPerPixel per
                // pixel and by nOffset after each row.
                byte* src = (byte*)(void*)Scan0;

                int nHeight = bmSrc.Height;
                int nWidth = bmSrc.Width;
                // Taken from the bitmap's OffsetPointerIncrease rather than computed from the
                // stride here. It is added after each row to step over the bytes between the end
                // of a row's last pixel and the start of the next row.
                int nOffset = bmSrc.OffsetPointerIncrease;
                int nPixel = 0;
                int bytesPerPixel = bmSrc.BytesPerPixelCount;
                for (int y = 0; y < nHeight; ++y)
                {
                    for (int x = 0; x < nWidth; ++x)
                    {

                        // Byte 2 of each pixel is red, byte 1 green and byte 0 blue, following the
                        // blue-green-red memory order of GDI+ pixel formats. Example: green 100
                        // plus 10 is 110, while 255 plus 10 clips to 255.
                        nPixel = src[2] + m_nRed;
                        nPixel = Math.Max(nPixel, 0);
                        src[2] = (byte)(Math.Min(255, nPixel));

                        nPixel = src[1] + m_nGreen;
                        nPixel = Math.Max(nPixel, 0);
                        src[1] = (byte)(Math.Min(255, nPixel));

                        nPixel = *src + m_nBlue;
                        nPixel = Math.Max(nPixel, 0);
                        *src = (byte)(Math.Min(255, nPixel));
                        src += bytesPerPixel;
                    }
                    src += nOffset;
                }
            }

            return _bitmap;
        }
        #endregion

        #region ICloneable Members
        /// <summary>
        /// Clone
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            return new Colorize(this);
        }
        #endregion
    }
}
