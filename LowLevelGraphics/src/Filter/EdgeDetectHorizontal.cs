/*
 * Builds a vertical gradient. For each byte it sums seven bytes one row below, spaced 3 bytes
 * apart, subtracts the matching seven bytes one row above, and clamps the result to 0 to 255. Sums
 * are read from a clone, so values written during the pass never feed later sums. Each result is
 * stored into the caller's bitmap one row below the byte it was computed for, and that bitmap is
 * returned.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// <para>This filter performs image conversion into gray colors leaving only horizontal
    /// boundaries of found objects. The filter uses the next convolution kernel:
    /// 
    ///  [ -1 -1 -1  0  0  0 +1 +1 +1 ]
    ///  [ -1 -1 -1  0  0  0 +1 +1 +1 ]
    ///  [ -1 -1 -1  0  0  0 +1 +1 +1 ]
    ///  [ -1 -1 -1  0  0  0 +1 +1 +1 ]
    ///  [ -1 -1 -1  0  0  0 +1 +1 +1 ]
    ///</para>
    /// </summary>
    public class EdgeDetectHorizontal : BaseImageFilter
    {
        public EdgeDetectHorizontal()
            : base()
        {
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="EdgeDetectHorizontal" /> Klasse.
        /// </summary>
        /// <param name="_edgeDetectHorizontal">Das EdgeDetectHorizontal.</param>
        internal EdgeDetectHorizontal(EdgeDetectHorizontal _edgeDetectHorizontal)
            : base()
        {
        }

        #region Execute

        /// <summary>
        /// Führt diesen Filter am Bild aus.
        /// </summary>
        /// <param name="_bitmap">Das Bitmap.</param>
        /// <returns></returns>
        public override unsafe UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap bitmap = (UnsafeBitmap)_bitmap.Clone();

            BitmapData bitmapData = _bitmap.BitmapData;
            BitmapData bitmapDataNew = bitmap.BitmapData;

            int stride = bitmapData.Stride;
            IntPtr Scan0 = bitmapData.Scan0;
            IntPtr scan = bitmapDataNew.Scan0;
            byte* p = (byte*)(void*)Scan0; // 3 mal p + 1 für Blau-Grün-Rot-Alpha-Werte
            byte* pNew = (byte*)(void*)scan;

            int nOffset = _bitmap.BytesPerPixelCount;
            int nOffsetPixelWidthHeight = stride - _bitmap.Width * nOffset;
            int nBitmapWidth = _bitmap.Width * nOffset;

            int nBitmapHeight = _bitmap.Height;
            int nResult = 0;

            p += stride;
            pNew += stride;

            // Covers source rows 1 to height-2 so that the rows above and below always exist.
            for (int y = 0; y < nBitmapHeight - 2; y++)
            {
                // Skips the first 9 bytes of the row so the -9 reads stay inside it; the inner
                // loop stops 9 bytes before the row end for the +9 reads.
                p += 9;
                pNew += 9;

                for (int x = 9; x < nBitmapWidth - 9; x++)
                {
                    // Example: if every byte read below is 100 and every byte read above is 40,
                    // nResult is 7*100 - 7*40 = 420, which clamps to 255.
                    nResult = *(pNew + stride - 9) + *(pNew + stride - 6) + *(pNew + stride - 3) + *(pNew + stride) +
                                           *(pNew + stride + 3) + *(pNew + stride + 6) + *(pNew + stride + 9) -
                                           *(pNew - stride - 9) - *(pNew - stride - 6) - *(pNew - stride - 3) - *(pNew - stride) -
                                           *(pNew - stride + 3) - *(pNew - stride + 6) - *(pNew - stride + 9);

                    if (nResult < 0)
                        nResult = 0;
                    if (nResult > 255)
                        nResult = 255;

                    // Stores at p plus one stride, that is, into the row after the one whose
                    // neighbours were read.
                    p[stride] = (byte)nResult;

                    ++p;
                    ++pNew;
                }

                // Moves past the 9 skipped tail bytes and the stride padding to the start of the
                // next row.
                p += 9 + nOffsetPixelWidthHeight;
                pNew += 9 + nOffsetPixelWidthHeight;
            }

            bitmap.UnlockImage();
            // The clone served only as the read source and is discarded here.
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
            return new EdgeDetectHorizontal(this);
        }

        #endregion
    }
}
