/*
 * Lays a source image over a destination image pixel by pixel, weighting each source pixel by its
 * own alpha. The loops take their size from the source, so the destination must be at least as
 * large. Each blended colour is written back into the destination.
 */
using System.Drawing;

namespace LowLevelGraphics.Filter
{
    public partial class Deckkraft
    {
        /// <summary>
        /// Lays the source over the destination with the source's own opacity (alpha):
        /// R = D + (S - D) * alpha(S) / 255, written into the destination.
        /// </summary>
        /// <param name="_bitmapSource"></param>
        /// <param name="_bitmapDest"></param>
        /// <returns></returns>
        public UnsafeBitmap Process(UnsafeBitmap _bitmapSource, UnsafeBitmap _bitmapDest)
        {
            UnsafeBitmap l_bmpFirstImage = _bitmapSource;
            UnsafeBitmap l_bmpSecondImage = _bitmapDest;

            Color l_cFirstPixel = Color.Transparent;
            Color l_cSecondPixel = Color.Transparent;

            int nRowIndex = 0;
            int nColIndex = 0;
            int nImageHeight = l_bmpFirstImage.Height;
            // The source's size drives both loops.
            int nImageWidth = l_bmpFirstImage.Width;

            for (nRowIndex = 0; nRowIndex < nImageHeight; nRowIndex++)
            {
                for (nColIndex = 0; nColIndex < nImageWidth; nColIndex++)
                {
                    l_cFirstPixel = l_bmpFirstImage.GetPixel(nColIndex, nRowIndex);
                    l_cSecondPixel = l_bmpSecondImage.GetPixel(nColIndex, nRowIndex);
                    // Alpha 0 keeps the destination and 255 gives the source. With D.R 100, S.R
                    // 200 and alpha 128, the result is 100 + 100 * 128 / 255 = 100 + 50 = 150.
                    int nAlpha = l_cFirstPixel.A;
                    // The result lies between the two channel values, so it stays within 0..255.
                    // The three-argument FromArgb makes the written pixel fully opaque.
                    l_cSecondPixel = Color.FromArgb(
                        l_cSecondPixel.R + (l_cFirstPixel.R - l_cSecondPixel.R) * nAlpha / 255,
                        l_cSecondPixel.G + (l_cFirstPixel.G - l_cSecondPixel.G) * nAlpha / 255,
                        l_cSecondPixel.B + (l_cFirstPixel.B - l_cSecondPixel.B) * nAlpha / 255);
                    l_bmpSecondImage.SetPixel(nColIndex, nRowIndex, l_cSecondPixel);
                }
            }
            l_bmpFirstImage.Dispose();
            l_bmpSecondImage.Dispose();
            return _bitmapDest;
        }
    }
}
