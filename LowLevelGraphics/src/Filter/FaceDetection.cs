/*
 * Builds a black-and-white skin mask in place. Each pixel is converted to YCbCr, and its Cb and Cr
 * are adjusted according to the luma band it falls in. The adjusted values are then rotated about
 * a fixed point and tested against an ellipse. Pixels inside the ellipse become white and all
 * others black, so the input colors are lost.
 */
#region

using System.Drawing;
using LowLevelGraphics.ColorSpaces;

#endregion

namespace LowLevelGraphics.Filter
{
    public class FaceDetection : BaseImageFilter
    {
        /// <summary>
        /// default ctor
        /// </summary>
        public FaceDetection()
        {
        }

        internal FaceDetection(FaceDetection _faceDetection)
        {
        }

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap bitmap = _bitmap;
            double nC1 = 0;
            double nC2 = 0;
            double nCbNorm = 0;
            double nCrNorm = 0;
            double nCu = 0;
            double nCv = 0;
            int height = bitmap.Height;
            int width = bitmap.Width;
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                {
                    Color col = bitmap.GetPixel(x, y);
                    YCbCr color = new YCbCr(col);
                    // Below 125 and above 188, Cb and Cr are moved toward or away from a
                    // luma-dependent reference point. Only luma from 125 to 188 leaves them
                    // unchanged.
                    if (color.Y < 125)
                    {
                        nCbNorm = (108 + ((125 - color.Y)*10)/(109));
                        nCrNorm = (154 - ((125 - color.Y)*10)/(109));
                        nCu = (23 + color.Y - 3.518532110091743);
                        nCv = (20 + color.Y - 2.7537614678899085);
                        nCbNorm = (color.Cb - nCbNorm)*46.97/nCu + nCbNorm;
                        nCrNorm = (color.Cr - nCrNorm)*38.76/nCv + nCrNorm;
                    }
                    else if (color.Y > 188)
                    {
                        nCbNorm = (108 + (color.Y - 188)*10/47);
                        nCrNorm = (154 + (color.Y - 188)*22/47);
                        // In the bright band, nCu and nCv shrink as Y rises toward 235, which
                        // widens the adjustment of Cb and Cr.
                        nCu = 14 + (235 - color.Y)*32.97/47;
                        nCv = 10 + (235 - color.Y)*28.76/47;
                        nCbNorm = (color.Cb - nCbNorm)*46.97/nCu + nCbNorm;
                        nCrNorm = (color.Cr - nCrNorm)*38.76/nCv + nCrNorm;
                    }
                    else
                    {
                        nCbNorm = color.Cb;
                        nCrNorm = color.Cr;
                    }
                    // The Cb and Cr offsets from the point (109.38, 152.02) are rotated with fixed
                    // coefficients.
                    nC1 = (-0.819*(nCbNorm - 109.38)) + (0.574*(nCrNorm - 152.02));
                    nC2 = (-0.574*(nCbNorm - 109.38)) + (-0.819*(nCrNorm - 152.02));
                    // nC1 and nC2 are the rotated chroma coordinates used in the ellipse test.
                    if ((((nC1 - 1.6)*( nC1 - 1.6))/644.6521 + (( nC2 - 2.41)*( nC2 - 2.41))/196.8409) <= 1)
                    {
                        bitmap.SetPixel(x, y, Color.White);
                    }
                    else
                    {
                        bitmap.SetPixel(x, y, Color.Black);
                    }
                }
            return bitmap;
        }

        public override object Clone()
        {
            return new FaceDetection(this);
        }
    }
}
