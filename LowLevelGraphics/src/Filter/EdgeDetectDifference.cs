using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Edge detecting image processing filter.
    /// <para>The filter searches for image objects edges calculating maximum difference between
    /// two points, which belong to the same axis. For example, to process the <b>x, y</b> pixel
    /// the next difference would be compared: |P(x-1, y-1) - P(x+1, y+1)|, |P(x-1, y+1) - P(x+1, y-1)|,
    /// |P(x, y-1) - P(x, y+1)|, |P(x-1, y) - P(x+1, y)|.</para>
    /// </summary>
    public class EdgeDetectDifference : BaseImageFilter
    {
        // default image processing constructor
        public EdgeDetectDifference()
            : this((byte)10)
        {
        }
        protected byte m_nThreshold = 10;

        /// <summary>
        /// Threshold value (see <see cref="Threshold">Threshold property</see>).
        /// </summary>
        /// <param name="_nThreshold">Der neue Threshold.</param>
        public EdgeDetectDifference(byte _nThreshold)
        {
            m_nThreshold = _nThreshold;
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="EdgeDetectDifference"/> Klasse.
        /// </summary>
        /// <param name="_edgeDetectDifference">Das EdgeDetectDifference.</param>
        internal EdgeDetectDifference(EdgeDetectDifference _edgeDetectDifference)
        {
            this.m_nThreshold = _edgeDetectDifference.m_nThreshold;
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
            // Neighbours are read from this clone (pNew) and results are written to the source
            // (p). Without the copy, bytes already written would be read back as neighbours of
            // later pixels.
            UnsafeBitmap bitmap = (UnsafeBitmap)_bitmap.Clone();

            // lock source bitmap data
            BitmapData bitmapData = _bitmap.BitmapData;
            // lock destination bitmap data
            BitmapData bitmapDataNew = bitmap.BitmapData;

            int stride = bitmapData.Stride;
            System.IntPtr Scan0 = bitmapData.Scan0;
            System.IntPtr scan = bitmapDataNew.Scan0;

            // Bytes per pixel. Used both as the step to the horizontal neighbour and as the left
            // and right margin.
            int nOffset = _bitmap.BytesPerPixelCount;

            byte* p = (byte*)(void*)Scan0; // 3 mal p + 1 für Blau-Grün-Rot-Alpha-Werte
            byte* pNew = (byte*)(void*)scan;

            // Padding bytes at the end of each row. For example, width 10 at 3 bytes per pixel
            // with stride 32 gives 2.
            int nOffsetPixelWidthHeight = stride - _bitmap.Width * nOffset;
            int nBitmapWidth = _bitmap.Width * nOffset;

            int nBitmapHeight = _bitmap.Height;

            int nResult = 0;
            int nTemp = 0;

            int i = 0, j = 0;
            // Starts at row 1 so that pNew - stride stays inside the buffer.
            p += stride;
            pNew += stride;

            // Runs Height - 2 rows starting from row 1, which covers rows 1 to Height - 2.
            for (i = 0; i < nBitmapHeight - 2; ++i)
            {
                p += nOffset;
                pNew += nOffset;

                // One byte per step, so each colour channel is compared only with the same channel
                // of its neighbours, nOffset bytes apart. The first and last pixel of each row are
                // skipped.
                for (j = nOffset; j < nBitmapWidth - nOffset; ++j)
                {
                    // get max difference
                    nResult = Math.Abs(*(pNew - stride + nOffset) - *(pNew + stride - nOffset));

                    // 2
                    nTemp = Math.Abs(*(pNew + stride + nOffset) - *(pNew - stride - nOffset));
                    if (nTemp > nResult)
                        nResult = nTemp;

                    // 3
                    nTemp = Math.Abs(*(pNew - stride) - *(pNew + stride));
                    if (nTemp > nResult)
                        nResult = nTemp;

                    // 4
                    nTemp = Math.Abs(*(pNew + nOffset) - *(pNew - nOffset));
                    if (nTemp > nResult)
                        nResult = nTemp;

                    // thresholding
                    if (nResult < m_nThreshold)
                        nResult = 0;

                    *p = (byte)nResult;

                    ++p;
                    ++pNew;
                }

                // Moves past the last pixel of the row and the padding. The next row's first pixel
                // is then skipped at the top of the loop.
                p += nOffset + nOffsetPixelWidthHeight;
                pNew += nOffset + nOffsetPixelWidthHeight;
            }

            bitmap.Dispose();

            return _bitmap;
        }

        #region Clone

        /// <summary>
        /// <see cref="ICloneable.Clone"/>
        /// </summary>
        public override object Clone()
        {
            return new EdgeDetectDifference(this);
        }

        #endregion
    }
}
