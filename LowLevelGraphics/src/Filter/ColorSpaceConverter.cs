/*
 * Converts colours between linear RGB, CIE XYZ and Yxy using fixed 3 × 3 matrices and chromaticity
 * ratios. The two matrices approximately undo each other, and so do the two Yxy methods.
 */
using System.Drawing.Imaging;

namespace LowLevelGraphics.Filter
{
	public sealed class ColorSpaceConverter
    {
        #region Public methods
        public void RGBToXYZ(
            double R, double G, double B,
            ref double X, ref double Y, ref double Z)
        {
            X = 0.514083 * R + 0.323889 * G + 0.162028 * B;
            Y = 0.265074 * R + 0.670115 * G + 0.0648112 * B;
            Z = 0.0240976 * R + 0.122854 * G + 0.853348 * B;
        }

        public void XYZToRGB(
            double X, double Y, double Z,
            ref double R, ref double G, ref double B)
        {
            R = X * 2.56562 + Y * -1.16699 + Z * -0.398511;
            G = X * -1.02209 + Y * 1.97826 + Z * 0.043821;
            B = X * 0.074698 + Y * -0.251851 + Z * 1.1768;
        }

        public void XYZToYxy(
            double X, double Y, double Z,
            ref double Y_, ref double x_, ref double y_)
        {
            Y_ = Y;
            // A black input with X + Y + Z = 0 gives 0 / 0, so x_ and y_ become NaN.
            x_ = X / (X + Y + Z);
            y_ = Y / (X + Y + Z);
        }

        public void YxyToXYZ(
            double Y_, double x_, double y_,
            ref double X, ref double Y, ref double Z)
        {
            // A y_ of zero makes these divisions infinite or NaN.
            X = x_ * (Y_ / y_);
            Y = Y_;
            Z = (1 - x_ - y_) * (Y_ / y_);
        }
        #endregion
    }
}
