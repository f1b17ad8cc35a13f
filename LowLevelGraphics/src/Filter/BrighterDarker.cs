using System;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Makes the image brighter or darker depending on the passed value.
    /// </summary>
    public class BrighterDarker : BaseImageFilter
    {
        protected short m_sValue = 10;

        public BrighterDarker() : this((short)10)
        {
        }

        public BrighterDarker(short _sValue)
        {
            m_sValue = _sValue;
        }

        internal BrighterDarker(BrighterDarker _brighterDarker)
        {
            m_sValue = _brighterDarker.m_sValue;
        }

        /// <summary>
        /// RGB intensity, which value should be subtracted or added to the available RGB value.
        /// </summary>
        /// <remarks>
        /// RGB intensity which will be added or subtracted from every pixel of the image.
        /// Values greater than 0 add this value to every pixel value, while smaller
        /// values subtract this value from it.
        /// </remarks>
        public short Intensity
        {
            get { return m_sValue; }
            set { m_sValue = value; }
        }

        /// <summary>
        /// Executes the filter over the given bitmap, applies the changes
        /// and returns the processed UnsafeBitmap.
        /// </summary>
        /// <param name="_bitmap">The bitmap to be normalized (where brighter or darker is added).</param>
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap UnsafeInputImage = _bitmap;
            int x = 0;
            int y = 0;
            int nByteIndex = 0;
            byte R = 0;
            byte G = 0;
            byte B = 0;
            IntPtr iptrPointer = IntPtr.Zero;
            int nOffset = 0;
            // Lookup table of the shifted value for every byte, clamped to 0..255. With Intensity
            // 10, 250 maps to 255; with -10, 3 maps to 0.
            byte[] aValue = new byte[256];
            int nPixel = 0;

            for (x = 0; x < 256; x++)
            {
                nPixel = x + m_sValue;
                if (nPixel < 0)
                    nPixel = 0;
                if (nPixel > 255)
                    nPixel = 255;

                aValue[x] = (byte)nPixel;
            }

            // Reads and writes the locked bitmap memory directly; bytes within a pixel are ordered
            // blue, green, red.
            BitmapData InputData = UnsafeInputImage.BitmapData;

            iptrPointer = InputData.Scan0;

            nByteIndex = 0;

            // nOffset is added after each row to skip row padding, nIncrease after each pixel to
            // step over its bytes.
            nOffset = UnsafeInputImage.OffsetPointerIncrease;
            int nIncrease = UnsafeInputImage.BytesPerPixelCount;

            for (y = 0; y < (int)UnsafeInputImage.Height - 1; y++)
            {
                for (x = 0; x < (int)UnsafeInputImage.Width - 1; x++)
                {
                    //Byte
                    B = Marshal.ReadByte(iptrPointer, nByteIndex);
                    //Byte
                    G = Marshal.ReadByte(iptrPointer, nByteIndex + 1);
                    //Byte
                    R = Marshal.ReadByte(iptrPointer, nByteIndex + 2);

                    // Alpha and any further bytes of the pixel are left untouched.
                    Marshal.WriteByte(iptrPointer, nByteIndex, aValue[B]);
                    Marshal.WriteByte(iptrPointer, nByteIndex + 1, aValue[G]);
                    Marshal.WriteByte(iptrPointer, nByteIndex + 2, aValue[R]);

                    nByteIndex += nIncrease;
                }
                nByteIndex += nOffset;
            }

            return _bitmap;
        }

        public override object Clone()
        {
            return new BrighterDarker(this);
        }
    }
}
