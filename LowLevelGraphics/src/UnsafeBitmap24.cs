/*
 * Wraps a Bitmap locked as 24-bit RGB for direct pixel access through a base pointer. Each
 * constructor turns its input (stream, file, HBITMAP or resized image) into a Bitmap and hands it
 * to the Bitmap constructor, which locks it at once and stores the size. The operators map
 * arithmetic and logic symbols onto filters, most of them combining two images through Process.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using LowLevelGraphics.Filter;

namespace LowLevelGraphics
{
    public class UnsafeBitmap24 : UnsafeBitmap
    {
        public UnsafeBitmap24(Stream _stream)
            : this(new Bitmap(_stream))
        {

        }


        public UnsafeBitmap24(Image _originalImage, Size _szSize)
            : this(new Bitmap(_originalImage, _szSize))
        {
        }

        public UnsafeBitmap24(IntPtr _hBitmap)
            : this(Image.FromHbitmap(_hBitmap))
        {
        }

        public UnsafeBitmap24(IntPtr _hBitmap, IntPtr _hPalette)
            : this(Image.FromHbitmap(_hBitmap, _hPalette))
        {
        }

        public UnsafeBitmap24(string _sName)
            : this(new Bitmap(_sName))
        {
        }

        public UnsafeBitmap24(string _sFileName, bool _bUseIcm)
            : this(new Bitmap(_sFileName, _bUseIcm))
        {
        }

        public UnsafeBitmap24(Stream _stream, bool _bUseIcm)
            : this(new Bitmap(_stream, _bUseIcm))
        {
        }

        /// <summary>
        /// LockImage runs before size and pixel count are stored; a 640 by 480 image gives 307200
        /// pixels.
        /// </summary>
        public UnsafeBitmap24(Bitmap inputBitmap)
        {
            m_WorkingBitmap = inputBitmap;
            LockImage();
            m_nHeight = m_WorkingBitmap.Height;
            m_nWidth = m_WorkingBitmap.Width;
            m_nPixelCount = m_nWidth * m_nHeight;
        }

        public static implicit operator UnsafeBitmap24(Bitmap _bitmap)
        {
            UnsafeBitmap24 _unsafeBitmap = new UnsafeBitmap24(_bitmap);
            return _unsafeBitmap;
        }

        public static implicit operator UnsafeBitmap24(Image _image)
        {
            // The cast to Bitmap throws InvalidCastException for an Image of another kind, such as
            // a Metafile.
            UnsafeBitmap24 _unsafeBitmap = new UnsafeBitmap24((Bitmap)_image);
            return _unsafeBitmap;
        }


        public static UnsafeBitmap24 operator %(UnsafeBitmap24 _b1, UnsafeBitmap24 _b2)
        {
            return null;
        }
        // +

        public static UnsafeBitmap operator +(UnsafeBitmap24 _b1, UnsafeBitmap24 _b2)
        {
            return new Add().Process(_b1, _b2);
        }

        public static UnsafeBitmap operator -(UnsafeBitmap24 _b1, UnsafeBitmap24 _b2)
        {
            return new Sub().Process(_b1, _b2);
        }

        public static UnsafeBitmap operator *(UnsafeBitmap24 _b1, UnsafeBitmap24 _b2)
        {
            return new Multiplizieren().Process(_b1, _b2);
        }

        public static UnsafeBitmap operator /(UnsafeBitmap24 _b1, UnsafeBitmap24 _b2)
        {
            return new Divide().Process(_b1, _b2);
        }

        /// <summary>
        /// Invert runs on the operand itself, so !a changes a and returns that same instance, while
        /// the shifts go through ExecuteCloned.
        /// </summary>
        public static UnsafeBitmap operator !(UnsafeBitmap24 _bitmap)
        {
            new Invert().Execute(_bitmap);

            return _bitmap;
        }

        public static UnsafeBitmap operator &(UnsafeBitmap24 _b1, UnsafeBitmap24 _b2)
        {
            return new And().Process(_b1, _b2);
        }

        public static UnsafeBitmap operator ^(UnsafeBitmap24 _b1, UnsafeBitmap24 _b2)
        {
            return new XOR().Process(_b1, _b2);
        }

        public static UnsafeBitmap operator |(UnsafeBitmap24 _b1, UnsafeBitmap24 _b2)
        {
            return new OR().Process(_b1, _b2);
        }

        /// <summary>
        /// The right shift passes a negative count, which ImageBitShift shifts to the right.
        /// </summary>
        public static UnsafeBitmap operator >>(UnsafeBitmap24 _b1, int _nBits)
        {
            return new ImageBitShift(-_nBits).ExecuteCloned(_b1);
        }

        public static UnsafeBitmap operator <<(UnsafeBitmap24 _b1, int _nBits)
        {
            return new ImageBitShift(_nBits).ExecuteCloned(_b1);
        }

        public unsafe override bool LockImage()
        {
            // The format is set before the null check, so it reads as 24-bit even when nothing was
            // locked.
            m_PixelFormat = PixelFormat.Format24bppRgb;
            if (m_WorkingBitmap == null)
                return false;

            Rectangle bounds = new Rectangle(Point.Empty, m_WorkingBitmap.Size);

            // Computes the row length in bytes, rounded up to a multiple of four as GDI+ pads
            // rows: 15 becomes 16, 16 stays 16.
            width = (int)(bounds.Width * sizeof(PixelData));
            if (width % 4 != 0) width = 4 * (width / 4 + 1);


            // The lock stays in place until UnlockImage; m_pBase points at the first byte of the
            // first scan line.
            m_BitmapData = m_WorkingBitmap.LockBits(bounds,
                    ImageLockMode.ReadWrite, m_PixelFormat);

            m_pBase = (Byte*)m_BitmapData.Scan0.ToPointer();
            return true;
        }
    }
}
