using System;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Implements the Reinhard operator.
    /// This type of operators is very versatile and captures many of the features desired
    /// of a tone reproduction operator. Emphasis is placed on preservation of contrast, and
    /// colours as well as the dynamic range in the world are retained. For details on such
    /// operator refer to the paper "Photographic tone reproduction for digital images" by
    /// Erik Reinhard et al. The Reinhard operator has good contrast reproduction properties over
    /// prior time-dependent operators.
    /// An additional colour correction correction term has been added to this
    /// implementation. This is an extension of the original paper. This allows the RGB
    /// output to be computed on a per channel basis, unlike the original luminance-only scaling
    /// method. The user supplies the term parameter (between zero and one) to indicate the
    /// amount of colour correction required. Automatic colour correction can be enabled as well.
    /// 
    /// The Reinhard operator behaves similarly to the Ward operator with a number of
    /// advantages, notably the adaption parameter.
    /// The operator parameters are
    ///  - "intensity"; this term controls the brightness (or loosly "luminance") of the image.
    ///  - "contrast"; this term controls the contrast of output image.
    ///  - "adaption"; this value determines whether the current pixel value or the world
    ///     adaption luminance should be used for pixel intensities.
    ///  - "colorcorrection"; the colour correction of the final image. In situations
    ///    where the specified value is 0.0, a per-channel correction will be
    ///    computed on a per-channel basis.
    ///		
    /// <example>
    ///     <code lang="cs">
    ///            string[] files = Helper.LoadImages("data\\images\\memorial\\");
    ///
    ///            Operator toneMapper = new Reinhard05();
    ///            toneMapper.SetParam("intensity", "0.0");
    ///            toneMapper.SetParam("contrast", "0.0");
    ///            toneMapper.SetParam("adaption", "1.0");
    ///            toneMapper.SetParam("colorcorrection", "0.0");
    ///            
    ///            HDRFilter filter = new HDRFilter();
    ///            Helper.ProcessImages(filter, toneMapper, files, "data\\results\\reinhard05.jpg");
    ///     </code>
    /// </example>
    /// </summary>
    public sealed class Reinhard05 : Operator
    {
        private double f = 0.0;
        private double m = 0.0;
        private double a = 1.0;
        private double c = 0.0;

        public double Intensity
        {
            get { return f; }
            set
            {
                // The key is e^Intensity, so the clamp keeps it between about 0.00034 and 2981.
                f = Math.Min(Math.Max(value, -8.0), 8.0);
            }
        }

        public double Contrast
        {
            get { return m; }
            set
            {
                m = Math.Min(Math.Max(value, 0.0), 1.0);
            }
        }

        public double Adaption
        {
            get { return a; }
            set
            {
                a = Math.Min(Math.Max(value, 0.0), 1.0);
            }
        }

        public double ColorCorrection
        {
            get { return c; }
            set
            {
                c = Math.Min(Math.Max(value, 0.0), 1.0);
            }
        }

        public Reinhard05(double intensity, double contrast, double adaption, double colorCorrection)
        {
            Intensity = intensity;
            Contrast = contrast;
            Adaption = adaption;
            ColorCorrection = colorCorrection;
        }

        public Reinhard05()
		{
		}

        protected override void Run(float[][,] mapInput, int width, int height, ref float[][,] mapOutput)
        {
            float[] averageRGB = new float[3];  // the input images average
            float worldLum = 0;
            float adaptLum = 0, maxLum = 0, minLum = 0;
            float R = 0, G = 0, Y = 0, relL = 0, B = 0;
            float Lp, pOut;
            int x = 0;
            int y = 0;
            int dim = 0;
            float pPixel;

            float[,] pLum = null;
            float max = float.MinValue;
            float min = float.MaxValue;

            GetLuminance(mapInput, ref pLum, ref maxLum, ref minLum, ref worldLum);
            // This is the log of the mean luminance. A mean of zero gives negative infinity.
            adaptLum = (float)Math.Log(worldLum);
            float k = (float)Math.Exp(f);

            // Contrast 0 selects the automatic exponent 0.3 + 0.7*((ln max - ln avg)/(ln max - ln
            // min))^1.4. For max e^2, avg 1 and min e^-2 the ratio is 0.5, which gives about
            // 0.565.
            float m = this.m > 0 ? (float)this.m : (float)(0.3 + 0.7 * Math.Pow((float)((Math.Log(maxLum) - adaptLum) / (Math.Log(maxLum) - Math.Log(minLum))), 1.4));

            // With adaption exactly 1 and colour correction exactly 0, the general blend reduces
            // to B = pixel luminance, so this path skips it.
            if (this.a == 1 & this.c == 0)
            {
                for (y = 0; y < height; y++)
                {
                    for (x = 0; x < width; x++)
                    {
                        Lp = pLum[x, y];
                        for (dim = 0; dim < 3; dim++)
                        {
                            pPixel = mapInput[dim][x, y];
                            // Results are written back into mapInput, so the caller's input map is
                            // changed. Zero pixels stay zero.
                            if (pPixel != 0)
                                mapInput[dim][x, y] = (float)(pPixel / (pPixel + Math.Pow(k * Lp, m)));

                            pPixel = mapInput[dim][x, y];
                            if (pPixel > max)
                                max = pPixel;
                            if (pPixel < min)
                                min = pPixel;
                        }
                    }
                }
            }
            else
            {
                averageRGB[0] = averageRGB[1] = averageRGB[2] = 0;
                for (y = 0; y < height; y++)
                {
                    for (x = 0; x < width; x++)
                    {
                        for (dim = 0; dim < 3; dim++)
                            averageRGB[dim] += mapInput[dim][x, y];
                    }
                }

                // The per-channel means are used only by the colour-correction blend below.
                float n = width * height;
                for (dim = 0; dim < 3; dim++)
                    averageRGB[dim] = averageRGB[dim] / n;

                /*
                 * This added ontion attempts to apply the operator to each
                 # channel seperately - adusting each wavelength acording to
                 * the luminance of that colour band. By default the parameter
                 * will equal 0, for a greyscale operator.1 is the maxiumu
                 *  per-band variance.
                 */
                for (y = 0; y < height; y++)
                {
                    for (x = 0; x < width; x++)
                    {
                        Y = pLum[x, y];

                        for (dim = 0; dim < 3; dim++)
                        {
                            pPixel = mapInput[dim][x, y];
                            if (pPixel != 0)
                            {
                                // c blends from pixel luminance toward the channel's own value,
                                // for example c 0.5, Y 0.4 and pixel 0.8 give 0.6. a blends from
                                // the global level G toward this local value.
                                R = (float)((1 - this.c) * Y + this.c * pPixel);
                                G = (float)((1 - this.c) * worldLum + this.c * averageRGB[dim]);
                                B = (float)((1 - this.a) * G + this.a * R);
                                pOut = (float)(pPixel / (pPixel + Math.Pow(k * B, m)));
                                mapInput[dim][x, y] = pOut;
                            }

                            pPixel = mapInput[dim][x, y];
                            if (pPixel > max) max = pPixel;
                            if (pPixel < min) min = pPixel;
                        }
                    }
                }
            }

            /*
             * Cap and rescale the final image to diplay ready 0-255(1)
             * output range
             */

            for (dim = 0; dim < 3; dim++)
            {
                for (y = 0; y < height; y++)
                {
                    for (x = 0; x < width; x++)
                        mapOutput[dim][x, y] = (float)Math.Min(Math.Max((mapInput[dim][x, y] - min) / (max - min), 0.0), 1.0);
                }
            }
        }

        /// <summary>
        /// Unknown parameter names are ignored.
        /// </summary>
        protected override void SetParam(string param, string value)
        {
            switch (param)
            {
                case "intensity":
                    Intensity = Double.Parse(value);
                    break;

                case "contrast":
                    Contrast = Double.Parse(value);
                    break;

                case "adaption":
                    Adaption = Double.Parse(value);
                    break;

                case "colorcorrection":
                    ColorCorrection = Double.Parse(value);
                    break;
            }
        }

        /// <summary>
        /// Fills Y with per-pixel luminance and returns its max, min and mean. The weights treat
        /// map[2] as red and map[0] as blue.
        /// </summary>
        private void GetLuminance(float[][,] map, ref float[,] Y, ref float maxLum, ref float minLum, ref float worldLum)
        {
            int width = map[0].GetLength(0);
            int height = map[0].GetLength(1);
            int x = 0;
            int y = 0;
            float luminance;

            Y = new float[width, height];
            // The extremes start at the opposite float limits, so the first pixel always sets
            // both.
            maxLum = float.MinValue;
            minLum = float.MaxValue;
            worldLum = 0;

            for (y = 0; y < height; y++)
            {
                for (x = 0; x < width; x++)
                {
                    luminance = (float)(0.2126 * map[2][x, y] + 0.7512 * map[1][x, y] + 0.0722 * map[0][x, y]);
                    Y[x, y] = luminance;
                    if (luminance > maxLum) maxLum = luminance;
                    if (luminance < minLum) minLum = luminance;
                    worldLum += luminance;
                }
            }
            // An empty map divides by zero here.
            worldLum /= (width * height);
        }
    }
}
