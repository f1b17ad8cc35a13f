/*
 * Brightens every pixel by adding fixed amounts to its red, green and blue channels, saturating at
 * 255. It does this by walking the locked pixel memory of the bitmap directly. The amounts come
 * from three byte fields, set through the constructor, the per-channel properties or the Color
 * property. The bitmap passed in is modified in place and returned.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace LowLevelGraphics.Filter
{
    public class ColorFilter : BaseImageFilter
    {
        #region Constructor
        public ColorFilter(){}
        public ColorFilter(byte _red, byte _green, byte _blue)
        {
            m_nRed = _red;
            m_nGreen = _green;
            m_nBlue = _blue;
        }

        /// <summary>
        /// Library internal constructor for copying the object with out cloning the bitmap. 
        /// But to copy the bitmap with the object use the objects public clone method. 
        /// </summary>
        /// <param name="_colorFilter"></param>
        internal ColorFilter(ColorFilter _colorFilter)
        {
            m_nRed = _colorFilter.m_nRed;
            m_nGreen = _colorFilter.m_nGreen;
            m_nBlue = _colorFilter.m_nBlue;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Amounts added to each channel. As bytes they range from 0 to 255, so the filter can only
        /// raise channels; the default of 10 brightens slightly.
        /// </summary>
        protected byte m_nRed = 10;
        protected byte m_nGreen = 10;
        protected byte m_nBlue = 10;

        public Color Color
        {
            get { return Color.FromArgb(m_nRed, m_nGreen, m_nBlue); }
            // Only R, G and B are taken, so the alpha of the assigned color is ignored, and the
            // getter returns an opaque color.
            set
            {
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
        /// <summary>
        /// applies the colorfilter.
        /// </summary>
        /// <param name="_bitmap"></param>
        /// <returns></returns>
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap bmSrc = _bitmap;
            BitmapData srcData = bmSrc.BitmapData;
            
            unsafe
            {
                // Pixel bytes are laid out blue, green, red, so offsets 0, 1 and 2 below address
                // those channels. The bitmap therefore needs at least three bytes per pixel; in a
                // four-byte format the alpha byte is left untouched.
                byte* scan0 = (byte*)srcData.Scan0.ToPointer();

                int stride = srcData.Stride;
                int nWidth = bmSrc.Width;
                int nHeight = bmSrc.Height;
                // Padding bytes at the end of each row; skipping them after a row puts the pointer
                // at the start of the next row. Example: width 10 at 3 bytes per pixel with a
                // stride of 32 gives 2.
                int nOffset = stride - nWidth * bmSrc.BytesPerPixelCount;
                int nPixel = 0;
                int bytesPerPixel = bmSrc.BytesPerPixelCount;
                for (int y = 0; y < nHeight; ++y)
                {

                    for (int x = 0; x < nWidth; ++x)
                    {
                        nPixel = scan0[2] + m_nRed;
                        nPixel = Math.Max(nPixel, 0);
                        // Example: a red of 250 plus 10 gives 260, which is stored as 255.
                        scan0[2] = (byte)(Math.Min(255, nPixel));

                        nPixel = scan0[1] + m_nGreen;
                        nPixel = Math.Max(nPixel, 0);
                        scan0[1] = (byte)(Math.Min(255, nPixel));

                        nPixel = scan0[0] + m_nBlue;
                        nPixel = Math.Max(nPixel, 0);
                        scan0[0] = (byte)(Math.Min(255, nPixel));

                        scan0 += bytesPerPixel;
                    }
                    scan0 += nOffset;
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
            return new ColorFilter(this);
        }
        #endregion
    }
}
