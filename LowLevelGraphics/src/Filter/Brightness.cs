/*
 * Adds a fixed offset to every byte of every pixel in place, clamping each result to 0 to 255. The
 * loop walks the locked pixel data row by row through a single byte pointer.
 */
using System;

namespace LowLevelGraphics.Filter
{
    public class Brightness : BaseImageFilter
    {
        #region construction
        public Brightness() : this(10){}

        /// <summary>
        /// Offsets outside -255 to 255 make Execute return the bitmap unchanged.
        /// </summary>
        protected int m_nBrightness = 10;

        public Brightness(int _nBrightness)
        {
            m_nBrightness = _nBrightness;
        }

        internal Brightness(Brightness _brightness)
        {
            m_nBrightness = _brightness.m_nBrightness;
        }
        #endregion

        #region properties
        public int Intensity
        {
            get { return m_nBrightness; }
            set { m_nBrightness = value; }
        }
        #endregion

        #region execute
        
        unsafe public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            if (m_nBrightness < -255 || m_nBrightness > 255) return _bitmap;

            
            UnsafeBitmap bmpRetVal = _bitmap;

            System.Drawing.Imaging.BitmapData bm_DATA = bmpRetVal.BitmapData;
            int nStrideWidth = bm_DATA.Stride;
            System.IntPtr scan0 = bm_DATA.Scan0;

            int nVal = 0; //store the Pixelvalue

            byte* p = (byte*)(void*)scan0;
            int nOffeset = bmpRetVal.OffsetPointerIncrease;
            // Bytes per row: all channel bytes of each pixel, including any alpha byte, get the
            // offset.
            int nBitmapWidth = bmpRetVal.Width * bmpRetVal.BytesPerPixelCount;
            for (int y = 0; y < bmpRetVal.Height; y++)
            {

                for (int x = 0; x < nBitmapWidth; ++x)
                {
                    nVal = (*p) + m_nBrightness;

                    // For example 250 + 10 = 260 clamps to 255, and 5 - 10 = -5 clamps to 0.
                    if (nVal < 0) nVal = 0; if (nVal > 255) nVal = 255;
                    
                    *p = (byte)nVal;
                    p++;
                }

                p += nOffeset;

            }
            return _bitmap;
        }
        #endregion

        #region ICloneable Members

        public override object Clone()
        {
            return new Brightness(this);
        }

        #endregion
    }
}
