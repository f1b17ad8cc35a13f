using System;
using System.Collections.Generic;

namespace LowLevelGraphics
{
    /// <summary>
    /// This class contions multiple sets of basic kernel definitions that are needed for different filters.
    /// </summary>
    public class KernelDefinitions
    {
        public int[,] EdgeDetection =
        {
            { -1, -1, -1},
            { -1,  8, -1},
            { -1, -1, -1}
        };

        public int[,] HorizontalLineDetection =
        {
            { -1, -1, -1},
            {  2,  2,  2},
            { -1, -1, -1}
        };

        public int[,] VerticalLineDetection =
        {
            { -1,  2, -1},
            { -1,  2, -1},
            { -1,  2, -1}
        };


        public int[,] LineUpwardSlope45Degree =
        {
            { -1, -1, 2},
            { -1, 2, -1},
            { 2, -1, -1}
        };

        public int[,] LineDownwardSlope45Degree =
        {
            { 2, -1, -1},
            { -1, 2, -1},
            { -1, -1, 2}
        };

        #region Kernel definitions for Edge detection
        /// <summary>
        /// Generates gauss kernel values for the size _nSize.
        /// Calculation of the kernel of the gauss curve
        /// </summary>
        /// <param name="_nSize"></param>
        /// <returns></returns>
        public static double[] GaussKernel1D(int _nSize)
        {
            List<double> aList = new List<double>();
            double dDivident = 0;
            double dResult = 0;
            float dValue = 0;
            float dSigma = 50;

            dSigma = 50;
            // Produces one row for each sigma from 0.50 to 1.00 in steps of 0.05, which is 11
            // rows, concatenated into one flat array. dDivident is never used.
            for (; dSigma <= 101; dSigma += 5)
            {
                float dScaledSigma = dSigma / 100f;
                dDivident = Math.Exp((-Math.Pow((-(_nSize / 2)), 2)) / (2 * Math.Pow(dScaledSigma, 2)));
                // Each row runs from -n/2 to n/2 using integer division, so it holds n values
                // when n is odd. For n=3 that is -1..1, three values, and 33 in total.
                for (dValue = -(_nSize / 2); dValue <= (_nSize / 2); dValue++)
                {
                    // These values are unnormalised Gaussian heights, with 1 at the centre;
                    // callers must normalise them themselves.
                    dResult = (Math.Exp((-Math.Pow(dValue, 2)) / (2 * Math.Pow(dScaledSigma, 2))));
                    aList.Add(dResult);
                }
            }

            return aList.ToArray();
        }

        /// <summary>
        /// Returns the gauss kernel of size 5x5.
        /// </summary>
        public int[,] GaussianKernel =
        {
            { 1, 4, 7, 4, 1 },
            { 4, 16, 26, 16, 4 },
            { 7, 26, 41, 26, 7 },
            { 4, 16, 26, 16, 4 },
            { 1, 4, 7, 4, 1 }
        };

        /// <summary>
        /// Returns a sobel kernel, which detects edges from vertical line (x).
        /// </summary>
        public int[,] SobelVertical5x5 =
        {
            {-10,-10, 0, 10, 10},
            {-17,-17, 0, 17, 17},
            {-20,-20, 0, 20, 20},
            {-17,-17, 0, 17, 17},
            {-10,-10, 0, 10, 10}
        };

        /// <summary>
        /// Returns a sobel kernel, which detects edges from horizontal lines (y).
        /// </summary>
        public int[,] SobelHorizontal5x5 =
        {
            { 10,  17, 20,  17,  10},
	        { 10,  17, 20,  17,  10},
            {  0,   0,  0,   0,   0},
	        {-10, -17, -20, -17, -10},
            {-10, -17, -20, -17, -10}
        };

        /// <summary>
        /// Returns a voss laplace kernel.
        /// </summary>
        public int[,] LaplaceVoss =
        {
            {0, 259, 112, 259, 0},
            {259, -182, -329, -182, 259},
            {112, -329, -476, -329, 112},
            {259, -182, -329, -182, 259},
            {0, 259, 112, 259, 0}
        };

        /// <summary>
        /// Returns a mean kernel of size 5 for laplace.
        /// </summary>
        public int[,] Laplace =
        {
            { 4, 1, 0, 1, 4 },
            { 1, -2, -3, -2, 1 },
            { 0, -3, -4, -3, 0 },
            { 1, -2, -3, -2, 1 },
            { 4, 1, 0, 1, 4 }
        };

        /// <summary>
        /// Returns the laplacian kernel of the mean filter.
        /// </summary>
        public int[,] LaplacianOfGaussian =
        {
            { 0, 0, -1, 0, 0 },
            { 0, -1, -2, -1, 0 },
            { -1, -2, 16, -2, -1 },
            { 0, -1, -2, -1, 0 },
            { 0, 0, -1, 0, 0 }
        };
        #endregion
    }
}
