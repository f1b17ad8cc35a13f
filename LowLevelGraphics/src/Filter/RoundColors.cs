/*
 * Rounds the red, green and blue components of every pixel in place by reading and writing the
 * locked pixel bytes directly. Each pixel's three bytes go through
 * ColorFunctions.ColorComponentRound with m_nValue and MidpointRounding.ToEven, and the results
 * are written back to the same bytes.
 */
using System.Drawing;
using System;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using LowLevelGraphics;
using LowLevelGraphics.ColorSpaces;

namespace LowLevelGraphics.Filter
{
    public class RoundColors : BaseImageFilter
    {
        protected byte m_nValue = 10;
        public RoundColors() { }
        /// <summary>
        /// Initializes a new instance of the <see cref="RoundColors"/> class.
        /// </summary>
        /// <param name="_nValue">The _n value.</param>
        public RoundColors(byte _nValue)
        {
            m_nValue = _nValue;
        }
        #region Properties
        public byte Value
        {
            get { return m_nValue; }
            set { m_nValue = value; }
        }
        #endregion

        #region Standard
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap image = _bitmap;
            BitmapData imageData = image.BitmapData;
            int stride = imageData.Stride;
            System.IntPtr Scan0 = imageData.Scan0;


            int width = image.Width;
            int height = image.Height;
            byte red = 0;
            byte green = 0;
            byte blue = 0;
            Color pixel = Color.Transparent;
            int indexY = 0;
            int bytesOffsetAtRowEnd = 0;
            indexY = 0;
            bytesOffsetAtRowEnd = image.OffsetPointerIncrease;
            int BytesPerPixelCount = image.BytesPerPixelCount;
            int row = 0;
            int column = 0;
            for (row = 0; row < height; row++)
            {
                for (column = 0; column < width; column++)
                {
                    // Bytes run blue, green, red from the pixel start, as in the GDI+ 24 and 32
                    // bits-per-pixel layouts; a fourth alpha byte is neither read nor written.
                    red = Marshal.ReadByte(Scan0, indexY + 2);
                    green = Marshal.ReadByte(Scan0, indexY + 1);
                    blue = Marshal.ReadByte(Scan0, indexY);
                    pixel = Color.FromArgb(red, green, blue);
                    pixel = ColorFunctions.ColorComponentRound(pixel, MidpointRounding.ToEven, m_nValue);
                    Marshal.WriteByte(Scan0, indexY + 2, pixel.R);
                    Marshal.WriteByte(Scan0, indexY + 1, pixel.G);
                    Marshal.WriteByte(Scan0, indexY, pixel.B);
                    // indexY is a byte offset from Scan0 and advances by the pixel size for each
                    // column.
                    indexY += BytesPerPixelCount;

                }
                // indexY must land on the next row start, so this must cover the row padding; e.g.
                // 3 pixels of 3 bytes in a 12-byte stride use 9 bytes and need 3 more.
                indexY += bytesOffsetAtRowEnd;
            }
            return _bitmap;
        }
        public override object Clone()
        {
            return new RoundColors(this);
        }
        #endregion

        #region Copy Constructor
        internal RoundColors(RoundColors _roundColorsUnsafe)
        {
            m_nValue = _roundColorsUnsafe.m_nValue;
        }
        #endregion
    }
}
