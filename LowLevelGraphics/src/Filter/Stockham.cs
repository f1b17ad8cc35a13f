/*
 * Tone-maps an image by converting its three float channels from RGB to Yxy, compressing channel 0
 * on a log curve scaled by its maximum, and converting back to RGB clamped to 0..1. Run calls the
 * three steps in order. The first writes into mapOutput, and the other two then work in place on
 * mapOutput, so mapInput is left unchanged. Index 2 is read as red and index 0 as blue in both
 * directions.
 */
using System;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Implements the default tone-mapper.
    /// Can be used when building you own operators.
    /// </summary>
    public sealed class Stockham : Operator
    {
        /// <summary>
        /// mapOutput is indexed directly and never allocated here, so it must already hold three
        /// arrays at least as large as mapInput's first channel.
        /// </summary>
        protected override void Run(float[][,] mapInput, int width, int height, ref float[][,] mapOutput)
        {
            ConvertRGBToYxy(mapInput, ref mapOutput);
            Tonemap(mapOutput);
            ConvertYxyToRGB(mapOutput);
        }

        /// <summary>
        /// Every parameter name and value is ignored, so the operator has no settings.
        /// </summary>
        protected override void SetParam(string param, string value)
        {
        }

        private void ConvertRGBToYxy(float[][,] mapInput, ref float[][,] mapOutput)
        {
            int width = mapInput[0].GetLength(0);
            int height = mapInput[0].GetLength(1);
            int x = 0;
            int y = 0;
            double r = 0;
            double g = 0;
            double b = 0;
            double X = 0;
            double Y = 0;
            double Z = 0;
            double cx = 0;
            double cy = 0;
            double cz = 0;

            ColorSpaceConverter c = new ColorSpaceConverter();

            for (y = 0; y < height; y++)
            {
                for (x = 0; x < width; x++)
                {
                    r = mapInput[2][x, y];
                    g = mapInput[1][x, y];
                    b = mapInput[0][x, y];
                    // Each pixel goes from RGB to XYZ to Yxy, and the three results land in
                    // channels 0, 1 and 2 in the order XYZToYxy returns them.
                    c.RGBToXYZ(r, g, b, ref X, ref Y, ref Z);
                    c.XYZToYxy(X, Y, Z, ref cx, ref cy, ref cz);
                    mapOutput[0][x, y] = (float)cx;
                    mapOutput[1][x, y] = (float)cy;
                    mapOutput[2][x, y] = (float)cz;
                }
            }
        }

        private void Tonemap(float[][,] map)
        {
            int width = map[0].GetLength(0);
            int height = map[0].GetLength(1);
            int x = 0;
            int y = 0;
            float value = 0;
            // max starts at 0, so negative values never raise it. If every value is 0, the divisor
            // below is Math.Log(1.0) = 0 and 0/0 gives NaN.
            double max = 0;

            for (y = 0; y < height; y++)
            {
                for (x = 0; x < width; x++)
                {
                    value = map[0][x, y];
                    if (value > max) max = value;
                }
            }

            for (y = 0; y < height; y++)
            {
                for (x = 0; x < width; x++)
                {
                    value = map[0][x, y];
                    // Maps 0 to 0 and the maximum to 1 on a log curve: with max 99, a value of 9
                    // becomes log(10)/log(100) = 0.5.
                    map[0][x, y] = (float)(Math.Log(value + 1.0) / Math.Log(max + 1.0));
                }
            }
        }

        private void ConvertYxyToRGB(float[][,] map)
        {
            int width = map[0].GetLength(0);
            int height = map[0].GetLength(1);
            int x = 0;
            int y = 0;
            double cx = 0;
            double cy = 0;
            double cz = 0;
            double X = 0;
            double Y = 0;
            double Z = 0;
            double r = 0;
            double g = 0;
            double b = 0;
            
            ColorSpaceConverter c = new ColorSpaceConverter();

            for (y = 0; y < height; y++)
            {
                for (x = 0; x < width; x++)
                {
                    cx = map[0][x, y];
                    cy = map[1][x, y];
                    cz = map[2][x, y];
                    c.YxyToXYZ(cx, cy, cz, ref X, ref Y, ref Z);
                    c.XYZToRGB(X, Y, Z, ref r, ref g, ref b);
                    // Clamping to 0..1 happens only here, after the inverse conversion, and red
                    // goes back to index 2.
                    map[2][x, y] = (float)Math.Min(Math.Max(r, 0.0), 1.0);
                    map[1][x, y] = (float)Math.Min(Math.Max(g, 0.0), 1.0);
                    map[0][x, y] = (float)Math.Min(Math.Max(b, 0.0), 1.0);
                }
            }
        }
    }
}
