using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Edge detecting image processing filter.
    /// <para>The filter searches for image objects edges calculating maximum difference between
    /// central pixel and surround pixels. For example, to process the <b>x, y</b> pixel
    /// the next difference would be compared: |P(x, y) - P(x-1, y-1)|, |P(x, y) - P(x, y-1)|,
    /// |P(x, y) - P(x+1, y-1)|, |P(x, y) - P(x+1, y)|, |P(x, y) - P(x+1, y+1)|, |P(x, y) - P(x, y+1)|,
    /// |P(x, y) - P(x-1, y+1)|, |P(x, y) - P(x-1, y)|.</para>
    /// </summary>
    public class EdgeDetectHomogenity : BaseImageFilter
    {
        // default image processing constructor
        public EdgeDetectHomogenity()
            : this((byte)10)
        {
        }
        /// <summary>
        /// Differences below this value are written as 0. Larger ones are kept; the maximum
        /// possible is 255, which fits a byte.
        /// </summary>
        protected byte m_nThreshold = 10;

        /// <summary>
        /// Threshold value (default value: 10).
        /// </summary>
        /// <param name="_nThreshold">Der neue Threshold.</param>
        public EdgeDetectHomogenity(byte _nThreshold)
        {
            m_nThreshold = _nThreshold;
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="EdgeDetectHomogenity"/> Klasse.
        /// </summary>
        /// <param name="_edgeDetectHomogenity">Das EdgeDetectHomogenity.</param>
        internal EdgeDetectHomogenity(EdgeDetectHomogenity _edgeDetectHomogenity)
        {
            this.m_nThreshold = _edgeDetectHomogenity.m_nThreshold;
        }

        /// <summary>
        /// Threshold value. Default value: 10.
        /// </summary>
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

        /// <summary>
        /// Bearbeitet ein Bild.
        /// </summary>
        /// <param name="_bitmap">Das Ausgangsbitmap.</param>
        /// <returns>Ein bearbeitetes Bitmap nach Anwendung des Filters.</returns>
        public override unsafe UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            // temporary image
            UnsafeBitmap bitmap = (UnsafeBitmap)_bitmap.Clone();
            // Reads come from the clone and writes go to the source, so each pixel is compared
            // with original neighbours, not results.
            BitmapData bitmapData = _bitmap.BitmapData;
            // lock source bitmap data
            BitmapData bitmapDataNew = bitmap.BitmapData;

            int stride = bitmapData.Stride;
            IntPtr Scan0 = bitmapData.Scan0;
            IntPtr scan = bitmapDataNew.Scan0;

            byte* p = (byte*)(void*)Scan0; // 3 mal p + 1 für Blau-Grün-Rot-Alpha-Werte
            byte* pNew = (byte*)(void*)scan;

            // Bytes per pixel. Used as the step to the left and right neighbours and as the row
            // margin.
            int nOffset = _bitmap.BytesPerPixelCount;
            int nOffsetPixelWidthHeight = stride - _bitmap.Width * nOffset;
            int nBitmapWidth = _bitmap.Width * nOffset;
            int nBitmapHeight = _bitmap.Height;
            int nResult = 0, nTemp = 0;

            // Skips row 0 so that pNew - stride stays inside the buffer.
            p += stride;
            pNew += stride;

            // Runs Height - 2 rows from row 1. The last row read is pNew + stride.
            for (int i = 0; i < nBitmapHeight - 2; ++i)
            {
                p += nOffset;
                pNew += nOffset;

                // Byte-wise loop, so each channel is compared with the same channel of its eight
                // neighbours. The first and last pixel are skipped so that ±nOffset stays inside
                // the row.
                for (int j = nOffset; j < nBitmapWidth - nOffset; ++j)
                {
                    // 8 points around
                    nResult = Math.Abs(*pNew - *(pNew + stride - nOffset));
                    nTemp = Math.Abs(*pNew - *(pNew + stride));
                    if (nTemp > nResult)
                        nResult = nTemp;
                    nTemp = Math.Abs(*pNew - *(pNew + stride + nOffset));
                    if (nTemp > nResult)
                        nResult = nTemp;
                    nTemp = Math.Abs(*pNew - *(pNew - stride));
                    if (nTemp > nResult)
                        nResult = nTemp;
                    nTemp = Math.Abs(*pNew - *(pNew + nOffset));
                    if (nTemp > nResult)
                        nResult = nTemp;
                    nTemp = Math.Abs(*pNew - *(pNew - stride - nOffset));
                    if (nTemp > nResult)
                        nResult = nTemp;
                    nTemp = Math.Abs(*pNew - *(pNew - nOffset));
                    if (nTemp > nResult)
                        nResult = nTemp;
                    nTemp = Math.Abs(*pNew - *(pNew - stride + nOffset));
                    if (nTemp > nResult)
                        nResult = nTemp;

                    // thresholding
                    if (nResult < m_nThreshold)
                        nResult = 0;

                    *p = (byte)nResult;

                    ++p;
                    ++pNew;
                }

                // Steps over the last pixel and the padding; the loop head then skips the next
                // row's first pixel.
                p += nOffset + nOffsetPixelWidthHeight;
                pNew += nOffset + nOffsetPixelWidthHeight;
            }

            // The clone only served as the read source.
            bitmap.Dispose();
            return _bitmap;
        }

        #region Clone

        /// <summary>
        /// <see cref="ICloneable.Clone"/>
        /// </summary>
        public override object Clone()
        {
            return new EdgeDetectHomogenity(this);
        }

        #endregion
    }
}
