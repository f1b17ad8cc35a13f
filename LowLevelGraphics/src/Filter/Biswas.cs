/*
 * Tone-maps a three-plane float image by compressing luminance with the ratio L / (L + c), then
 * putting colour back as each channel's ratio to luminance raised to a saturation power. Run first
 * builds a luminance map and its mean. In local mode c is the global term plus a term from the 9 ×
 * 9 median around each pixel; in global mode c is only contrast × mean luminance. GetMedian reads
 * the shared luminance map through Clamp, which reflects out-of-range indices back inside.
 * Settings reach the fields through the clamping properties, either from the constructor or from
 * SetParam.
 */
using System;
using System.Drawing.Imaging;

namespace LowLevelGraphics.Filter
{
    public sealed class Biswas : Operator
    {
        /// <summary>
        /// Radius 4 gives a 9 × 9 window of 81 luminance samples per pixel in local mode.
        /// </summary>
        private const int MEDIAN_RADIUS = 4;

        private double contrast = 0.15;
        private bool local = true;
        private double gamma = 0.4;

        public double ContrastFactor
        {
            get { return contrast; }
            // Clamped to [0.15, 0.25]; for example 0.5 is stored as 0.25.
            set { contrast = Math.Min(Math.Max(value, 0.15), 0.25); }
        }

        public bool Local
        {
            get { return local; }
            set { local = value; }
        }

        public double Saturation
        {
            get { return gamma; }
            // Clamped to [0.1, 1.0] and used as the exponent on each channel-to-luminance ratio,
            // so lower values move the channels toward each other and give less saturated colour.
            set { gamma = Math.Min(Math.Max(value, 0.1), 1.0); }
        }

        /// <summary>
        /// Assigns through the properties, so out-of-range arguments are clamped rather than stored
        /// as given.
        /// </summary>
        public Biswas(double contrastFactor, bool local, double saturation)
        {
            ContrastFactor = contrastFactor;
            Local = local;
            Saturation = saturation;
        }

        /// <summary>
        /// Keeps the field defaults: contrast 0.15, local mode on, saturation 0.4.
        /// </summary>
        public Biswas()
        {
        }

        #region Private Methods
        protected override void Run(float[][,] mapInput, int width, int height, ref float[][,] mapOutput)
        {
            int x = 0;
            int y = 0;

            double luminance = 0.0;
            double totalLum = 0.0;
            double avgLum = 0.0;

            float[,] mapLum = new float[width, height]; // luminance map

            // Intialize map of luminance
            y = 0;
            while (y < height)
            {
                x = 0;
                while (x < width)
                {
                    // Planes 2, 1 and 0 get weights 0.2992, 0.5868 and 0.114. The map is kept so
                    // that the second pass and GetMedian can reuse it.
                    luminance = 0.2992 * mapInput[2][x, y] + 0.5868 * mapInput[1][x, y] + 0.114 * mapInput[0][x, y];
                    totalLum += luminance;
                    mapLum[x, y] = (float)luminance;

                    x++;
                }

                y++;
            }

            // Compute average luminance
            totalLum = totalLum / (width * height);
            // The sum has just been divided by the pixel count. For example, a mean of 0.5 with
            // contrast 0.15 gives a global contrast term of 0.075.
            avgLum = totalLum;

            // Compute contrast and tone mapping functions
            double contrastMap = contrast * avgLum;
            double tonemapFun = 0.0;

            if (local)
            {
                double contrastLocalMap = 0.0;
                double median = 0.0;

                y = 0;
                while (y < height)
                {
                    x = 0;
                    while (x < width)
                    {
                        luminance = mapLum[x, y];
                        if (luminance == 0.0)
                        {
                            mapOutput[2][x, y] = 0f;
                            mapOutput[1][x, y] = 0f;
                            mapOutput[0][x, y] = 0f;
                            x++;
                            continue;
                        }

                        // The median is taken from the unmodified luminance map, so the order in
                        // which output pixels are written does not affect their neighbours.
                        median = GetMedian(mapLum, width, height, x, y);
                        // Where the median exceeds the pixel's luminance the log term is positive,
                        // which raises the contrast term and darkens the pixel relative to its
                        // surroundings. double.Epsilon keeps the log finite when the median is
                        // zero, and that product is then 0.
                        contrastLocalMap = median * Math.Log(double.Epsilon + median / luminance) + contrastMap;
                        tonemapFun = luminance / (luminance + contrastLocalMap);

                        // Results are clamped to [0, 1]. A zero luminance is written as black
                        // before any ratio is taken.
                        mapOutput[2][x, y] = (float)Math.Min(Math.Max(tonemapFun * Math.Pow(mapInput[2][x, y] / luminance, gamma), 0.0), 1.0);
                        mapOutput[1][x, y] = (float)Math.Min(Math.Max(tonemapFun * Math.Pow(mapInput[1][x, y] / luminance, gamma), 0.0), 1.0);
                        mapOutput[0][x, y] = (float)Math.Min(Math.Max(tonemapFun * Math.Pow(mapInput[0][x, y] / luminance, gamma), 0.0), 1.0);
                        x++;
                    }

                    y++;
                }
            }
            else
            {
                y = 0;
                while (y < height)
                {
                    x = 0;
                    while (x < width)
                    {
                        luminance = mapLum[x, y];
                        if (luminance == 0.0)
                        {
                            mapOutput[2][x, y] = 0f;
                            mapOutput[1][x, y] = 0f;
                            mapOutput[0][x, y] = 0f;
                            x++;
                            continue;
                        }
                        // Example: a mean of 0.5 gives contrastMap 0.075, so a pixel with
                        // luminance 0.5 maps to 0.5 / 0.575 ≈ 0.870.
                        tonemapFun = luminance / (luminance + contrastMap);

                        // With saturation 0.4, a channel of 0.25 at luminance 0.5 gives 0.870 ×
                        // 0.5^0.4 ≈ 0.870 × 0.758 ≈ 0.659, which is then clamped to [0, 1].
                        mapOutput[2][x, y] = (float)Math.Min(Math.Max(tonemapFun * Math.Pow(mapInput[2][x, y] / luminance, gamma), 0.0), 1.0);
                        mapOutput[1][x, y] = (float)Math.Min(Math.Max(tonemapFun * Math.Pow(mapInput[1][x, y] / luminance, gamma), 0.0), 1.0);
                        mapOutput[0][x, y] = (float)Math.Min(Math.Max(tonemapFun * Math.Pow(mapInput[0][x, y] / luminance, gamma), 0.0), 1.0);
                        x++;
                    }

                    y++;
                }
            }
        }

        /// <summary>
        /// Keys match case-sensitively and unknown keys are ignored. double.Parse follows the
        /// current culture, and both parsers throw FormatException on unparsable text.
        /// </summary>
        protected override void SetParam(string param, string value)
        {
            switch (param)
            {
                case "contrastfactor":
                    ContrastFactor = double.Parse(value);
                    break;
                case "local":
                    Local = bool.Parse(value);
                    break;
                case "saturation":
                    Saturation = double.Parse(value);
                    break;
            }
        }

        private double GetMedian(float[,] mapLum, int width, int height, int x, int y)
        {
            // A span of 9 gives 81 samples. After Array.Sort, index 81 >> 1 = 40 is the middle
            // element, which is the exact median of an odd count.
            int span = MEDIAN_RADIUS * 2 + 1;
            float[] window = new float[span * span];
            int index = 0;

            for (int i = y - MEDIAN_RADIUS; i <= y + MEDIAN_RADIUS; i++)
                for (int j = x - MEDIAN_RADIUS; j <= x + MEDIAN_RADIUS; j++)
                    window[index++] = mapLum[Clamp(j, width), Clamp(i, height)];

            Array.Sort(window);

            return window[window.Length >> 1];
        }

        /// <summary>
        /// Reflects an index about the edges: with max 10, -2 becomes 2 and 11 becomes 8. For
        /// radius 4, each side needs at least 5 pixels for the result to stay inside [0, max).
        /// </summary>
        private int Clamp(int x, int max)
        {
            if (x < 0)
                return -x;
            else
                if (x >= max)
                    return (max << 1) - 1 - x;
            
            return x;
        }
        #endregion
    }
}
