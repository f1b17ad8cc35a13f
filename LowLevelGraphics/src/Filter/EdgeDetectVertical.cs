/*
 * Builds a horizontal gradient over a 7-row window. For each byte it adds the bytes 2 to the right
 * in rows y-3 to y+3, subtracts the bytes 2 to the left in the same rows, clamps the result to 0
 * to 255 and stores it at the same position in the caller's bitmap. The sums read from a clone, so
 * values already written never feed later sums. The clone is disposed and the original bitmap is
 * returned.
 */
using System;
using System.Drawing.Imaging;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// This filter performs image conversion into 'black and white' colors leaving only vertical boundaries of found objects. The filter uses the next convolution kernel:
    /// 
    /// [ -1 -1 -1 -1 -1  0 +1 +1 +1 +1 +1 ]
    /// [ -1 -1 -1 -1 -1  0 +1 +1 +1 +1 +1 ]
    /// [ -1 -1 -1 -1 -1  0 +1 +1 +1 +1 +1 ]
    /// [ -1 -1 -1 -1 -1  0 +1 +1 +1 +1 +1 ]
    /// [ -1 -1 -1 -1 -1  0 +1 +1 +1 +1 +1 ]
    /// </summary>
    public class EdgeDetectVertical : BaseImageFilter
    {
        public EdgeDetectVertical()
            : base()
        {
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="EdgeDetectVertical" /> Klasse.
        /// </summary>
        /// <param name="_edgeDetectVertical">Das EdgeDetectVertical.</param>
        internal EdgeDetectVertical(EdgeDetectVertical _edgeDetectVertical)
            : base()
        {
        }

        #region Execute

        /// <summary>
        /// Führt diesen Filter am Ausgangsbild aus.
        /// </summary>
        /// <param name="_bitmap">Das Ausgangs <see cref="UnsafeBitmap"/> Bild.</param>
        /// <returns></returns>
        public override unsafe UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            // temporary image
            UnsafeBitmap bitmap = (UnsafeBitmap)_bitmap.Clone();
            BitmapData bitmapData = _bitmap.BitmapData;
            BitmapData bitmapDataNew = bitmap.BitmapData;
            int stride = bitmapData.Stride;
            IntPtr Scan0 = bitmapData.Scan0;
            IntPtr scan = bitmapDataNew.Scan0;

            int nOffset = _bitmap.BytesPerPixelCount;
            byte* p = (byte*)(void*)Scan0; // 3 mal p + 1 für Blau-Grün-Rot-Alpha-Werte
            byte* pNew = (byte*)(void*)scan;
            // Three rows in bytes; it serves both as the start offset and as the reach of the
            // outermost reads in the window.
            int nOffsetStride3 = bitmapData.Stride * 3;

            int nOffsetPixelWidthHeight = stride - _bitmap.Width * nOffset;

            int nBitmapWidth = _bitmap.Width * nOffset;

            int nBitmapHeight = _bitmap.Height;
            int nDoubleStride = stride * 2;

            int nResult = 0;
            // Horizontal reach of the window in bytes on each side of the current byte.
            int offsetDelta = 2;

            p += nOffsetStride3;
            pNew += nOffsetStride3;

            // Rows 3 to height-4, so the reads at y-3 and y+3 stay inside the image; an image
            // shorter than 7 rows is left unchanged.
            for (int y = 3; y < nBitmapHeight - 3; y++)
            {
                // Skips one pixel at the row start for the -2 byte reads; the inner loop ends one
                // pixel early for the +2 reads.
                p += nOffset;
                pNew += nOffset;

                for (int x = nOffset; x < nBitmapWidth - nOffset; x++)
                {
                    // Example: if all right-hand bytes are 90 and all left-hand bytes are 60,
                    // nResult is 7*90 - 7*60 = 210. A step the other way gives a negative sum that
                    // clamps to 0.
                    nResult = (pNew + nOffsetStride3)[offsetDelta] + (pNew + 2 * stride)[offsetDelta] + (pNew + stride)[offsetDelta] + pNew[offsetDelta] +
                              (pNew - stride)[offsetDelta] + (pNew - 2 * stride)[offsetDelta] + (pNew - 3 * stride)[offsetDelta] -
                              *(pNew + nOffsetStride3 - offsetDelta) - *(pNew + nDoubleStride - offsetDelta) - *(pNew + stride - offsetDelta) -
                              *(pNew - offsetDelta) - *(pNew - stride - offsetDelta) - *(pNew - nDoubleStride - offsetDelta) - *(pNew - nOffsetStride3 - offsetDelta);

                    if (nResult < 0)
                        nResult = 0;
                    if (nResult > 255)
                        nResult = 255;

                    *p = (byte)nResult;

                    ++p;
                    ++pNew;
                }

                // Moves past the skipped last pixel and the stride padding to the first byte of
                // the next row.
                p += nOffset + nOffsetPixelWidthHeight;
                pNew += nOffset + nOffsetPixelWidthHeight;
            }

            // Only the clone is released; the caller's bitmap holds the result.
            bitmap.Dispose();
            return _bitmap;
        }

        #endregion

        #region Clone

        /// <summary>
        /// <see cref="ICloneable.Clone"/>
        /// </summary>
        public override object Clone()
        {
            return new EdgeDetectVertical(this);
        }

        #endregion
    }
}
