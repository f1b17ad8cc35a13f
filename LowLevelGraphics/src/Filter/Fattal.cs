/*
 * Compresses the dynamic range of an RGB float image by attenuating large gradients of log
 * luminance and rebuilding luminance from the attenuated field. Run builds a luminance map, a
 * rescaled log map, a Gaussian pyramid of that log map and a pyramid of gradient magnitudes.
 * ComputePhi merges the gradient pyramid into one full-resolution attenuation map, and
 * ComputeDivergence applies it and takes the divergence, which MultigridSolver's mglin then works
 * on inside a padded square array. The result is normalised, exponentiated and normalised again to
 * become the new luminance, and ComputeOutputMap puts colour back from the input. After each stage
 * its large inputs are dropped and a collection is forced, so they can be reclaimed early.
 */
using System;
using System.Drawing.Imaging;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Tone mapping operator based on Fattal et al. work (2002)
    /// Fast solver for the Poisson Equation
    /// </summary>
    public sealed class Fattal : Operator
    {
        #region Constants
        /// <summary>
        /// Pyramid levels are added only while the shorter side is at least 32 pixels.
        /// </summary>
        private const int MIN_LEVEL_SIZE = 32;
        private const float ALPHA = 0.1f;
        /// <summary>
        /// Small offset used in three places: inside the log, as the floor for a zero gradient
        /// threshold, and subtracted after exponentiation.
        /// </summary>
        private const float EPSILON = 0.0001f;
        /// <summary>
        /// Cycle count passed to mglin.
        /// </summary>
        private const int MULTIGRID_CYCLES = 3;
        #endregion

        #region Private Members
        /// <summary>
        /// Default 0.1. Neither constructor sets it, so it changes only through the property or
        /// SetParam.
        /// </summary>
        private double alpha = 0.1;
        private double beta = 0.8;
        private double saturation = 0.4;
        #endregion

        #region Properties
        public double Alpha
        {
            get { return alpha; }
            set { alpha = Math.Min(Math.Max(value, 0.1), 0.9); }
        }

        public double Beta
        {
            get { return beta; }
            // Clamped to [0.6, 0.9]. ComputePhi uses beta − 1 as a negative exponent, so a lower
            // beta attenuates strong gradients more.
            set { beta = Math.Min(Math.Max(value, 0.6), 0.9); }
        }

        public double Saturation
        {
            get { return saturation; }
            // Clamped to [0.2, 0.6]; it is the exponent on each channel's ratio to luminance in
            // ComputeOutputMap.
            set { saturation = Math.Min(Math.Max(value, 0.2), 0.6); }
        }
        #endregion

        #region Constructors
        public Fattal(double beta, double saturation)
        {
            Beta = beta;
            Saturation = saturation;
        }

        public Fattal()
        {
        }
        #endregion

        #region
        protected override void Run(float[][,] mapInput, int width, int height, ref float[][,] mapOutput)
        {
            #region Compute luminance map
            // mapLum is kept until the end because ComputeOutputMap divides each input channel by
            // it.
            float[,] mapLum = ComputeLuminanceMap(mapInput, width, height);
            #endregion

            #region Compute log-luminance map [-1, 1]

            float[,] mapLogLum = ComputeLogLuminanceMap(mapLum, width, height);
            // If every luminance is equal, the log map is null and Run exits, leaving mapOutput as
            // passed in. When called through Operator.Run, that means all zeros.
            if (mapLogLum == null)
                return;
            #endregion

            #region Apply Focs operator
            #region Compute Gaussian pyramid
            // A side shorter than MIN_LEVEL_SIZE yields only the base level, with no further
            // levels built.
            float[][,] pyramid = ComputeGaussianPyramid(mapLogLum, width, height);
            #endregion

            #region Compute gradient pyramid
            float[][,] gradients = null;
            float[] avgGrads = null;

            ComputeGradientPyramid(pyramid, ref gradients, ref avgGrads);
            // Dropping the reference before GC.Collect lets the pyramid arrays be reclaimed before
            // phi is allocated.
            pyramid = null;
            GC.Collect();
            #endregion

            #region Compute phi (gradient attenuation)
            float[,] phi = ComputePhi(gradients, avgGrads);
            gradients = null;
            avgGrads = null;
            GC.Collect();
            #endregion

            #region Compute divergence
            // The divergence is taken from the log map itself, not from the pyramid, so mapLogLum
            // must stay alive until this point.
            float[,] diversion = ComputeDivergence(mapLogLum, phi);
            mapLogLum = null;
            phi = null;
            GC.Collect();
            #endregion

            #region Find LDR image (solve Poisson equation)

            MultigridSolver solver = new MultigridSolver();

            int size = solver.getSize(width, height); // matrix size must be of 2^k + 1

            int x = 0;
            int y = 0;

            // The image is copied in at offset (1, 1), so row 0, column 0 and any cells beyond the
            // image stay zero.
            double[,] aDiversionRGB = new double[size, size];

            for (y = 0; y < height; y++)
                for (x = 0; x < width; x++)
                    aDiversionRGB[x + 1, y + 1] = (x < width && y < height) ? diversion[x, y] : 0f;

            // The solution is read back from aDiversionRGB, so the code relies on mglin writing
            // its result into the array it was given.
            solver.mglin(aDiversionRGB, size, MULTIGRID_CYCLES);

            double minVal = double.MaxValue;
            double maxVal = double.MinValue;

            // Getting max and min
            for (y = 1; y <= height; y++)
                for (x = 1; x <= width; x++)
                {
                    if (aDiversionRGB[x, y] < minVal)
                        minVal = aDiversionRGB[x, y];
                    if (aDiversionRGB[x, y] > maxVal)
                        maxVal = aDiversionRGB[x, y];
                }

            // Only indices 1 to width and 1 to height took part in the range above, and the same
            // region is shifted back to a zero-based map here.
            float[,] aLuminance = new float[width, height];

            // Normalize f
            for (y = 0; y < height; y++)
                for (x = 0; x < width; x++)
                    aLuminance[x, y] = (float)((aDiversionRGB[x + 1, y + 1] - minVal) / (maxVal - minVal));

            // After normalising to [0, 1], exponentiation followed by NormalizeLuminanceMap gives
            // (e^v − 1) / (e − 1), a convex curve that darkens mid values: 0.5 becomes about
            // 0.378.
            ExpLuminanceMap(aLuminance, width, height);
            NormalizeLuminanceMap(aLuminance, width, height);

            #endregion
            #endregion

            #region Computing output map
            ComputeOutputMap(mapInput, mapLum, aLuminance, width, height, ref mapOutput);
            #endregion
        }

        /// <summary>
        /// Keys "alpha", "beta" and "saturation" match case-sensitively; other keys are ignored,
        /// and unparsable numbers throw.
        /// </summary>
        protected override void SetParam(string param, string value)
        {
            switch (param)
            {
                case "alpha":
                    Alpha = double.Parse(value);
                    break;
                case "beta":
                    Beta = double.Parse(value);
                    break;
                case "saturation":
                    Saturation = double.Parse(value);
                    break;
            }
        }

        private float[,] ComputeLuminanceMap(float[][,] mapInput, int width, int height)
        {
            int x = 0;
            int y = 0;

            float[,] mapLum = new float[width, height];

            y = 0;
            while (y < height)
            {
                x = 0;
                while (x < width)
                {
                    // Uses the same weights as Biswas: 0.2992, 0.5868 and 0.114 for planes 2, 1
                    // and 0.
                    mapLum[x, y] = (float)(0.2992 * mapInput[2][x, y] + 0.5868 * mapInput[1][x, y] + 0.114 * mapInput[0][x, y]);

                    x++;
                }

                y++;
            }

            return mapLum;
        }

        /// <summary>
        /// Rescales luminance linearly to [0, 100] before taking the log. The outputs therefore run
        /// from ln(0.0001) ≈ −9.21 for the darkest pixel to ln(100.0001) ≈ 4.61 for the brightest.
        /// </summary>
        private float[,] ComputeLogLuminanceMap(float[,] mapLum, int width, int height)
        {
            int x = 0;
            int y = 0;
            float mapPixel = 0f;

            float maxMapLum = float.MinValue;
            float minMapLum = float.MaxValue;

            float[,] mapLogLum = new float[width, height];

            // Getting max and min for mapLum
            y = 0;
            while (y < height)
            {
                x = 0;
                while (x < width)
                {
                    mapPixel = mapLum[x, y];

                    maxMapLum = mapPixel > maxMapLum ? mapPixel : maxMapLum;
                    minMapLum = mapPixel < minMapLum ? mapPixel : minMapLum;

                    x++;
                }

                y++;
            }

            // Check for saturated image (max == min in mapLum)
            if (maxMapLum == minMapLum)
                return null;

            // Normalize mapLum [0 1]
            y = 0;
            while (y < height)
            {
                x = 0;
                while (x < width)
                {
                    mapLogLum[x, y] = (float)(Math.Log(EPSILON + 100f * (mapLum[x, y] - minMapLum) / (maxMapLum - minMapLum)));

                    x++;
                }

                y++;
            }

            return mapLogLum;
        }

        /// <summary>
        /// A shorter side of 512 passes the test at 512, 256, 128, 64 and 32, giving 5 levels,
        /// while 100 gives 2. Each level after the first is GaussianLevel5x5 of the level before
        /// it.
        /// </summary>
        private float[][,] ComputeGaussianPyramid(float[,] mapLum, int width, int height)
        {
            int aminVal = Math.Min(width, height);
            int levels = 0;

            while (aminVal >= MIN_LEVEL_SIZE)
            {
                ++levels;
                aminVal >>= 1;
            }

            float[][,] pyramid = new float[Math.Max(levels, 1)][,];


            int x = 0;
            int y = 0;

            // Copies the log map into level 0 rather than sharing the array.
            pyramid[0] = new float[width, height];

            y = 0;
            while (y < height)
            {
                x = 0;
                while (x < width)
                {
                    pyramid[0][x, y] = mapLum[x, y];

                    x++;
                }

                y++;
            }

            for (int level = 1; level < levels; level++)
                pyramid[level] = GaussianLevel5x5(pyramid[level - 1]);

            return pyramid;
        }

        /// <summary>
        /// Produces one gradient-magnitude map and its mean per pyramid level, with matching
        /// indices.
        /// </summary>
        private void ComputeGradientPyramid(float[][,] pyramid, ref float[][,] gradients, ref float[] avgGrads)
        {
            int iLevels = pyramid.Length;

            gradients = new float[iLevels][,];
            avgGrads = new float[iLevels];

            for (int level = 0; level < iLevels; level++)
            {
                float[,] gradLevel = null;
                float avgGrad = 0.0f;

                GradientLevel(pyramid[level], level, ref gradLevel, ref avgGrad);

                gradients[level] = gradLevel;
                avgGrads[level] = avgGrad;
            }
        }

        /// <summary>
        /// Works from the coarsest level down, so each finer level can multiply in the already
        /// merged coarser map and then free it. The returned map is the product of all levels at
        /// full resolution.
        /// </summary>
        private float[,] ComputePhi(float[][,] gradients, float[] avgGrads)
        {
            int iLevels = gradients.Length;
            float[][,] phis = new float[iLevels][,];

            float[,] pGrad = null;

            int width = 0;
            int height = 0;

            float avgGrad = 0f;
            float alpha_ = 0f;

            int x, y;

            for (int l = iLevels - 1; l >= 0; l--)
            {
                pGrad = gradients[l];
                width = pGrad.GetLength(0);
                height = pGrad.GetLength(1);

                avgGrad = avgGrads[l];
                // Threshold grows with level: alpha × mean gradient × 2^l. A zero mean is replaced
                // by EPSILON so the division stays finite.
                alpha_ = (float)alpha * avgGrad * (1 << l);

                alpha_ = alpha_ == 0.0f ? EPSILON : alpha_;

                phis[l] = new float[width, height];

                y = 0;
                while (y < height)
                {
                    x = 0;
                    while (x < width)
                    {
                        // Because beta − 1 is negative, gradients above the threshold get factors
                        // below 1, while weaker ones get factors above 1 that are capped at 1.
                        // With beta 0.8, a gradient four times the threshold is scaled by 4^−0.2 ≈
                        // 0.758. A zero gradient gives infinity, which the cap also turns into 1.
                        phis[l][x, y] = (float)Math.Min(Math.Pow((pGrad[x, y] / alpha_), beta - 1d), 1d);

                        x++;
                    }

                    y++;
                }

                if (l < iLevels - 1)
                {
                    // resize
                    float[,] resizePhi = new float[width, height];

                    y = 0;
                    while (y < height)
                    {
                        x = 0;
                        while (x < width)
                        {
                            // Nearest-neighbour upsampling. The coarser level is ceil(w / 2) wide,
                            // so x >> 1 always stays inside it.
                            resizePhi[x, y] = phis[l + 1][x >> 1, y >> 1];
                            x++;
                        }
                        y++;
                    }

                    y = 0;
                    while (y < height)
                    {
                        x = 0;
                        while (x < width)
                        {
                            phis[l][x, y] *= resizePhi[x, y];
                            x++;
                        }

                        y++;
                    }

                    resizePhi = null;
                    // The coarser phi is released once merged; only phis[0] remains after the
                    // loop.
                    phis[l + 1] = null;
                }
            }

            return phis[0];
        }

        /// <summary>
        /// Takes forward differences of the log map scaled by phi, then a backward-difference
        /// divergence Gx(x) − Gx(x−1) + Gy(y) − Gy(y−1), dropping any term that would fall before
        /// index 0.
        /// </summary>
        private float[,] ComputeDivergence(float[,] mapLum, float[,] phi)
        {
            int width = mapLum.GetLength(0);
            int height = mapLum.GetLength(1);

            float[,] matX = new float[width, height];
            float[,] matY = new float[width, height];

            int x, y, xsup, ysup;

            // Compute gradient, x and y values
            y = 0;
            while (y < height)
            {
                // On the last row and column the neighbour index equals the pixel, so the gradient
                // there is zero.
                ysup = (y == height - 1) ? y : y + 1;

                x = 0;
                while (x < width)
                {
                    xsup = (x == width - 1) ? x : x + 1;

                    matX[x, y] = (mapLum[xsup, y] - mapLum[x, y]) * phi[x, y];
                    matY[x, y] = (mapLum[x, ysup] - mapLum[x, y]) * phi[x, y];

                    x++;
                }

                y++;
            }

            float[,] matL = new float[width, height];

            // Compute divergence
            y = 0;
            while (y < height)
            {
                x = 0;
                while (x < width)
                {
                    matL[x, y] = matX[x, y] + matY[x, y];

                    if (x > 0)
                        matL[x, y] -= matX[x - 1, y];

                    if (y > 0)
                        matL[x, y] -= matY[x, y - 1];

                    x++;
                }

                y++;
            }

            matX = null;
            matY = null;

            return matL;
        }

        /// <summary>
        /// Replaces each value v by e^v − EPSILON in place; the constant offset cancels in the
        /// normalisation that follows.
        /// </summary>
        private void ExpLuminanceMap(float[,] mapLum, int width, int height)
        {
            int x = 0;
            int y = 0;

            y = 0;
            while (y < height)
            {
                x = 0;
                while (x < width)
                {
                    mapLum[x, y] = (float)(Math.Exp((double)mapLum[x, y]) - EPSILON);

                    x++;
                }

                y++;
            }
        }

        /// <summary>
        /// Rescales the map in place to [0, 1] with a min-max stretch. The clamp keeps any value
        /// that float rounding puts just outside that range.
        /// </summary>
        private void NormalizeLuminanceMap(float[,] mapLum, int width, int height)
        {
            int x = 0;
            int y = 0;

            float pValue = 0f;

            float minVal = float.MaxValue;
            float maxVal = float.MinValue;

            y = 0;
            while (y < height)
            {
                x = 0;
                while (x < width)
                {
                    pValue = mapLum[x, y];

                    maxVal = pValue > maxVal ? pValue : maxVal;
                    minVal = pValue < minVal ? pValue : minVal;

                    x++;
                }

                y++;
            }

            y = 0;
            while (y < height)
            {
                x = 0;
                while (x < width)
                {
                    mapLum[x, y] = (float)(Math.Min(Math.Max((mapLum[x, y] - minVal) / (maxVal - minVal), 0), 1));
                    x++;
                }

                y++;
            }
        }

        private void ComputeOutputMap(
            float[][,] mapInput,
            float[,] mapLumIn,
            float[,] mapLum,
            int width,
            int height,
            ref float[][,] mapOutput)
        {
            int x = 0;
            int y = 0;

            for (int channel = 0; channel < 3; channel++)
            {
                y = 0;
                while (y < height)
                {
                    x = 0;
                    while (x < width)
                    {
                        // Keeps colour by raising each channel's ratio to the original luminance
                        // to the power saturation, then scaling by the new luminance. A zero input
                        // luminance gives black.
                        mapOutput[channel][x, y] = mapLumIn[x, y] == 0f ? 0f : (float)Math.Min(Math.Max(Math.Pow((double)(mapInput[channel][x, y] / mapLumIn[x, y]), saturation) * mapLum[x, y], 0.0), 1.0);

                        x++;
                    }

                    y++;
                }
            }
        }

        /// <summary>
        /// Smooths with the 1-4-6-4-1 / 16 kernel horizontally and then vertically, and keeps every
        /// second sample, giving a level of ceil(w / 2) × ceil(h / 2). For example, a level 33 wide
        /// becomes 17 wide.
        /// </summary>
        private float[,] GaussianLevel5x5(float[,] level)
        {
            int width = level.GetLength(0);
            int height = level.GetLength(1);

            int resizeWidth = (width >> 1) + width % 2;
            int resizeHeight = (height >> 1) + height % 2;

            int x = 0;
            int y = 0;

            float[,] temp = new float[width, height];
            float[,] temp2 = new float[width, height];

            float[,] resize = new float[resizeWidth, resizeHeight];

            #region Convolucion horizontal
            y = 0;
            while (y < height)
            {
                x = 2;
                while (x < width - 2)
                {
                    temp[x, y] = (level[x - 2, y] + level[x + 2, y] +
                                  4f * (level[x - 1, y] + level[x + 1, y]) +
                                  6f * level[x, y]) / 16f;

                    x++;
                }

                // The edge formulas fold the missing taps back, so each set of weights still sums
                // to 16 (2 + 8 + 6, 1 + 4 + 4 + 7, and so on) and a constant image stays constant.
                // They read up to index 3 and width − 4, so each side needs at least 4 pixels.
                temp[0, y] = (2f * level[2, y] + 8f * level[1, y] + 6f * level[0, y]) / 16f;
                temp[1, y] = (level[3, y] + 4f * (level[0, y] + level[2, y]) + 7f * level[1, y]) / 16f;
                temp[width - 2, y] = (level[width - 4, y] + 5f * level[width - 1, y] + 4f * level[width - 3, y] + 6f * level[width - 2, y]) / 16f;
                temp[width - 1, y] = (level[width - 3, y] + 5f * level[width - 2, y] + 10f * level[width - 1, y]) / 16f;

                y++;
            }
            #endregion

            #region Convolucion vertical
            x = 0;
            while (x < width)
            {
                y = 2;
                while (y < height - 2)
                {
                    temp2[x, y] = (temp[x, y - 2] + temp[x, y + 2] +
                                    4f * (temp[x, y - 1] + temp[x, y + 1]) +
                                    6f * temp[x, y]) / 16f;

                    y++;
                }

                temp2[x, 0] = (2f * temp[x, 2] + 8f * temp[x, 1] + 6f * temp[x, 0]) / 16f;
                temp2[x, 1] = (temp[x, 3] + 4f * (temp[x, 0] + temp[x, 2]) + 7f * temp[x, 1]) / 16f;
                temp2[x, height - 2] = (temp[x, height - 4] + 5f * temp[x, height - 1] + 4f * temp[x, height - 3] + 6f * temp[x, height - 2]) / 16f;
                temp2[x, height - 1] = (temp[x, height - 3] + 5f * temp[x, height - 2] + 10f * temp[x, height - 1]) / 16f;

                x++;
            }
            #endregion

            #region Resize a la mitad
            y = 0;
            while (y < resizeHeight)
            {
                x = 0;
                while (x < resizeWidth)
                {
                    // Only even source indices are kept: x << 1 reaches at most 2 × (ceil(w / 2) −
                    // 1) ≤ w − 1.
                    resize[x, y] = temp2[x << 1, y << 1];
                    x++;
                }
                y++;
            }
            #endregion

            temp = null;
            temp2 = null;

            return resize;
        }

        private void GradientLevel(float[,] level, int k, ref float[,] gradLevel, ref float avgGrad)
        {
            int width = level.GetLength(0);
            int height = level.GetLength(1);

            int x, y, xsup, ysup, xinf, yinf;
            float fx, fy, size, modulo;

            // The shift binds more loosely than +, so this is 1 << (k + 1): 2 at level 0 and 8 at
            // level 2.
            size = 1 << k + 1;

            gradLevel = new float[width, height];
            avgGrad = 0f;

            for (y = 0; y < height; y++)
            {
                yinf = (y == 0) ? 0 : y - 1;
                ysup = (y == height - 1) ? y : y + 1;

                for (x = 0; x < width; x++)
                {
                    xinf = (x == 0) ? 0 : x - 1;
                    xsup = (x == width - 1) ? x : x + 1;

                    // These are central differences inside the level. At an edge, the clamped
                    // neighbour makes it a one-sided difference, which is still divided by size.
                    fx = (level[xsup, y] - level[xinf, y]) / size;
                    fy = (level[x, ysup] - level[x, yinf]) / size;

                    modulo = (float)(Math.Sqrt(fx * fx + fy * fy));

                    gradLevel[x, y] = modulo;
                    avgGrad += modulo;
                }
            }

            // Mean magnitude over the level, which ComputePhi uses to set that level's threshold.
            avgGrad = avgGrad / (width * height);
        }
        #endregion
    }
}
