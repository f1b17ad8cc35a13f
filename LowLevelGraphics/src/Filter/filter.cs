/*
 * Replaces every pixel with a grey level from a Gabor-style function of the pixel's own
 * coordinates, a Gaussian envelope times a cosine, where only the vertical spread depends on the
 * pixel's brightness. The source image affects the output only through that brightness term.
 */
using System;
using System.Collections.Generic;
using System.Drawing;


namespace LowLevelGraphics.Filter
{
    public class Filter : BaseImageFilter
    {
        public Filter() { }

        internal Filter(Filter _filter) { }

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap tmp = _bitmap;

            double sigma = 11;
            double gamma = .5;

            // 180π is a whole number of turns, so cos(theta) is 1 and sin(theta) is almost 0,
            // leaving x_ about x and y_ about y.
            double theta = (90 + 90) * Math.PI;
            double lambda = 41;
            double psi = 0;
            double k = 3;

            int nHeigth = _bitmap.Height;
            int nWidth = _bitmap.Width;

            List<int> aColor = new List<int>();

            int x = 0, y = 0;

            for (y = 0; y < nHeigth; y++)
            {
                for (x = 0; x < nWidth; x++)
                {
                    gamma = (_bitmap.GetPixel(x, y)).GetBrightness();

                    // "aspect ratio"
                    double gamma_x = sigma;
                    // Brightness lies between 0 and 1, so gamma_y is at least sigma; darker pixels
                    // get a wider vertical spread.
                    double gamma_y = sigma / gamma;

                    // calc the filter size
                    double size_x = Math.Max(Math.Abs(k * gamma_x * Math.Cos(theta)), Math.Abs(k * gamma_y * Math.Sin(theta)));
                    size_x = Math.Ceiling(Math.Max(1, size_x));
                    double size_y = Math.Max(Math.Abs(k * gamma_x * Math.Sin(theta)), Math.Abs(k * gamma_y * Math.Cos(theta)));
                    size_y = Math.Ceiling(Math.Max(1, size_y));

                    double x_min = -size_x;
                    double y_min = -size_y;

                    // the main part
                    double x_ = x * Math.Cos(theta) + y * Math.Sin(theta);
                    double y_ = -x * Math.Sin(theta) + y * Math.Cos(theta);
                    double value1 = Math.Exp(-0.5 * (Math.Pow(x_, 2) / Math.Pow(gamma_x, 2) + Math.Pow(y_, 2) / Math.Pow(gamma_y, 2))) * Math.Cos(2 * Math.PI / lambda * x_ + psi);

                    // At the origin the exponential and cosine are both 1, giving 255; far from
                    // the origin the envelope pulls the value toward 0.
                    int value = (int)(value1 * 255);

                    if (value < 0)
                    {
                        // Negative values move into the upper range: -100 becomes 155.
                        value = 255 - (value * -1);
                    }
                    _bitmap.SetPixel(x, y, Color.FromArgb(value, value, value));
                    aColor.Add(value);
                }
            }

            aColor.Sort();

            return _bitmap;
        }

        public override object Clone()
        {
            return new Filter(this);
        }
    }
}
