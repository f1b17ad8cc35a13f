/*
 * Keeps, at each position, whichever of two pixels has the lower brightness, and writes it into
 * the destination bitmap. Whole colors are chosen, not single channels. Execute passes a clone of
 * the input as the source and the input itself as the destination, then returns the input.
 */
using LowLevelGraphics;

namespace LowLevelGraphics.Filter
{
    public class DunklereFarbe : BaseImageFilter, ITwoSourceFilter
    {
        #region Construction
        /// <summary>
        ///
        /// </summary>
        public DunklereFarbe()
        {
        }
        #endregion

        #region Only internal
        /// <summary>
        ///
        /// </summary>
        /// <param name="_dunklereFarbe"></param>
        internal DunklereFarbe(DunklereFarbe _dunklereFarbe)
            : base()
        {
        }
        #endregion

        /// <summary>
        ///
        /// </summary>
        /// <param name="_bitmap"></param>
        /// <returns></returns>
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            Process((UnsafeBitmap)_bitmap.Clone(), _bitmap);
            return _bitmap;
        }

        /// <summary>
        ///
        /// </summary>
        /// <param name="_bitmapSource"></param>
        /// <param name="_bitmapDest"></param>
        /// <returns></returns>
        public UnsafeBitmap Process(UnsafeBitmap _bitmapSource, UnsafeBitmap _bitmapDest)
        {
            UnsafeBitmap l_bmpFirstImage = _bitmapSource;
            UnsafeBitmap l_bmpSecondImage = _bitmapDest;

            // Fields for fasten colorcalculation.
            System.Drawing.Color l_cFirstPixel = System.Drawing.Color.Transparent;
            System.Drawing.Color l_cSecondPixel = System.Drawing.Color.Transparent;

            // Helpvariables
            int nRowIndex = 0;
            int nColIndex = 0;
            // The loops use the first image's size, so the destination must be at least as large.
            int nImageHeight = l_bmpFirstImage.Height;
            int nImageWidth = l_bmpFirstImage.Width;

            for (nRowIndex = 0; nRowIndex < nImageHeight; nRowIndex++)
            {
                for (nColIndex = 0; nColIndex < nImageWidth; nColIndex++)
                {
                    l_cFirstPixel = l_bmpFirstImage.GetPixel(nColIndex, nRowIndex);
                    l_cSecondPixel = l_bmpSecondImage.GetPixel(nColIndex, nRowIndex);
                    // GetBrightness is the HSL lightness, (max + min) / 2 of the channels on a
                    // 0..1 scale. A source of (200, 0, 0) gives about 0.39 and a destination of
                    // (120, 120, 120) about 0.47, so the source color replaces the destination.
                    // When both are equally bright, the destination pixel stays.
                    if (l_cSecondPixel.GetBrightness() > l_cFirstPixel.GetBrightness())
                        l_cSecondPixel = l_cFirstPixel;
                    l_bmpSecondImage.SetPixel(nColIndex, nRowIndex, l_cSecondPixel);
                }
            }
            l_bmpFirstImage.Dispose();
            l_bmpSecondImage.Dispose();
            return _bitmapDest;
        }

        /// <summary>
        ///
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            return new DunklereFarbe(this);
        }
    }
}
