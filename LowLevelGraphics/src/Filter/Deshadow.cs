/*
 * Turns each pixel's gray value into 0 or 255 using a ratio d between two RGB readings of that
 * pixel and a fixed value S. It writes into the passed bitmap as it scans and returns that same
 * object.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Deshadow class of LowLevelGraphics.
    /// </summary>
    public class Deshadow : BaseImageFilter
    {
        #region member

        #endregion

        /// <summary>
        /// Empty constructor.
        /// </summary>
        public Deshadow()
        {
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        internal Deshadow(Deshadow _deshadow)
        {
        }

        /// <summary>
        /// Filters an UnsafeBitmap.
        /// </summary>
        /// <param name="_bitmap">Bitmap to filter.</param>
        /// <returns>Filtered Bitmap.</returns>
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap image = _bitmap;
            // Both names refer to the passed bitmap, so the reads through khati return the same
            // channel values as the reads through image.
            UnsafeBitmap khati = _bitmap;

            // Variables:
            float A, B, C;
            // S stays 7 in this method, so the S < 120 part of the final test holds for every
            // pixel.
            float S = 7;
            float d = 0;
            float k = 0;
            float l = 0;
            float khatisum;
            float imagesum;
            float aa, bb, cc;
            float ii, jj, kk;
            float ta = 0;
            for (int i = 0; i < image.Width; i++)
            {
                for (int j = 0; j < image.Height; j++)
                {
                    A = image[i, j, 0];
                    B = image[i, j, 1];
                    C = image[i, j, 2];
                    imagesum = A + B + C;

                    aa = khati[i, j, 0];
                    bb = khati[i, j, 1];
                    cc = khati[i, j, 2];
                    khatisum = aa + bb + cc;

                    ii = aa * A;
                    jj = bb * B;
                    kk = cc * C;
                    // d is the dot product of (aa, bb, cc) with (A, B, C), divided by the squared
                    // length of (A, B, C); for example, (50, 50, 50) against (100, 100, 100) gives
                    // 15000 / 30000 = 0.5. A black pixel gives 0 / 0, which is NaN in float math,
                    // and every comparison with NaN is false, so such a pixel gets 255.
                    d = (ii + jj + kk) / ((A * A) + (B * B) + (C * C));
                    k = aa - (d * A);
                    l = bb - (d * B);
                    ta = cc - (d * C);

                    // we see only two values 0 and 255
                    _bitmap[i, j, PIXEL_MODE.GRAY_VALUE] = 
                        S < 120 && d < 1 && d > 0.5f ? 0 : 255;
                }
            }

            return _bitmap;
        }

        /// <summary>
        /// Clones the object.
        /// </summary>
        /// <returns>New Deshadow object.</returns>
        public override object Clone()
        {
            return new Deshadow(this);
        }
    }
}
