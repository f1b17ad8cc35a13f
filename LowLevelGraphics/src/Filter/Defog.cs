/*
 * Reduces haze in place. It takes a reference color from the luminance-sorted image statistics,
 * skipping opaque white. From it, it derives per-channel gains that would lift that color to 255,
 * and applies them to pixels that are not close to white.
 */
using System;
using System.Drawing;
using LowLevelGraphics.ColorSpaces;
using LowLevelGraphics.Histograms;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Reduces haze in an image by scaling its colors against the brightest color that is not white.
    /// </summary>
    public class Defog : BaseImageFilter
    {
        public Defog()
        {
        }

        internal Defog(Defog _defog)
        {
        }

        /// <summary>
        /// Executes the filter on the given bitmap.
        /// </summary>
        /// <param name="_bitmap">The bitmap to be filtered.</param>
        /// <returns>The unsafe bitmap filtered by this filter.</returns>
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            Statistics stats = new Statistics(_bitmap);
            stats.SortBy(PROCESSING_MODE.Luminance);

            StatisticValue min = stats[stats.Count - 1];


            Color max = min.Color;

            bool bHasValuesBelow = false;
            // Walks entries from the last toward the first and stops at the first color that is
            // not opaque white; max then holds that color.
            for (int i = 0; i < stats.Count; i++)
            {
                max = stats[stats.Count - i - 1].Color;
                if (max != Color.FromArgb(255, 255, 255))
                {
                    bHasValuesBelow = true;
                    break;
                }
            }

            // If every entry is white there is no reference to scale by, so the bitmap is returned
            // unchanged.
            if (!bHasValuesBelow)
            {
                return _bitmap;
            }

            // These gains would lift the reference color to 255 in each channel. For example, a
            // reference red of 200 gives 255 / 200 = 1.275.
            double multR = 255.0f / max.R;
            double multG = 255.0f / max.G;
            double multB = 255.0f / max.B;


            Color mean = ColorFunctions.GetMeanValue(_bitmap);

            UnsafeBitmap UnsafeInputImage = _bitmap;
            int height = UnsafeInputImage.Height;
            int width = UnsafeInputImage.Width;

            int y = 0;
            int x = 0;
            Color col = Color.Transparent;

            string stest = String.Empty;
            int maxtest = 0;
            double newR = 0;
            double newG = 0;
            double newB = 0;
            for (y = 0; y < height; y++)
            {
                for (x = 0; x < width; x++)
                {
                    col = UnsafeInputImage.GetPixel(x, y);
                    HSB hsb = new HSB(col);
                    // Each pixel is converted to HSB and back before the test. The converted color
                    // is written back even when no scaling applies.
                    col = hsb.ToColor();

                    stest = ColorFunctions.RGBMaxLetters(col);
                    maxtest = ColorFunctions.Distance(Definitions.White, col);
                    // Only pixels whose ColorFunctions.Distance to white is below 210 are scaled.
                    // A red of 100 with gain 1.275 becomes 127.5, which truncates to 127, and any
                    // result above 255 is capped.
                    if (maxtest < 210)
                    {
                        newR = col.R * multR;
                        newG = col.G * multG;
                        newB = col.B * multB;
                        if (newR > 255)
                            newR = 255;
                        if (newG > 255)
                            newG = 255;
                        if (newB > 255)
                            newB = 255;

                        // Color.FromArgb with three arguments yields an opaque color, so the
                        // pixel's alpha is not carried over.
                        col = Color.FromArgb((int)newR, (int)newG, (int)newB);
                    }

                    UnsafeInputImage.SetPixel(x, y, col);
                }
            }

            return _bitmap;
        }

        public override object Clone()
        {
            return new Defog(this);
        }
    }
}
