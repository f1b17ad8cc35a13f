/*
 * Reads every neighbourhood from a clone of the input, so pixels already written in this sweep
 * never feed later sums. For each pixel it adds the kernel-weighted red, green and blue of the
 * surrounding pixels, divides by the precomputed kernel sum and clamps the result. The clone is
 * disposed at the end.
 */
using System.Drawing;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Convolution with an integer kernel of any odd size, indexed [row, column], in place. The
    /// sum is divided by the kernel's sum when that is not 0 (so a smoothing kernel keeps the
    /// brightness and an edge kernel gives the raw response), then clamped to 0..255. Border
    /// pixels repeat the nearest edge pixel.
    /// </summary>
    public class OwnOptimizedConvolutionInt : BaseImageFilter
    {
        #region members
        /// <summary>
        /// Identity kernel: weight 1 at the centre and a sum of 1, so the default filter leaves the
        /// image as it is.
        /// </summary>
        protected int[,] m_aKernel = new int[,] { { 0, 0, 0 }, { 0, 1, 0 }, { 0, 0, 0 } };
        #endregion

        #region ctor
        public OwnOptimizedConvolutionInt()
        {
        }

        public OwnOptimizedConvolutionInt(int[,] _aKernel)
        {
            m_aKernel = _aKernel;
        }

        internal OwnOptimizedConvolutionInt(OwnOptimizedConvolutionInt _ownOptimizedConvolutionInt)
        {
            m_aKernel = _ownOptimizedConvolutionInt.m_aKernel;
        }
        #endregion

        #region properties
        public int[,] Kernel
        {
            get { return m_aKernel; }
            set { m_aKernel = value; }
        }
        #endregion

        #region methods
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap source = (UnsafeBitmap)_bitmap.Clone();
            int nRows = m_aKernel.GetLength(0);
            int nColumns = m_aKernel.GetLength(1);
            int nDivisor = 0;
            // Example: nine ones sum to 9, which gives the 3x3 mean; a Laplacian such as 0,-1,0 /
            // -1,4,-1 / 0,-1,0 sums to 0, so the divisor becomes 1.
            foreach (int nWeight in m_aKernel) nDivisor += nWeight;
            if (nDivisor == 0) nDivisor = 1;

            int nWidth = _bitmap.Width;
            int nHeight = _bitmap.Height;
            for (int y = 0; y < nHeight; y++)
            {
                for (int x = 0; x < nWidth; x++)
                {
                    int nRed = 0, nGreen = 0, nBlue = 0;
                    for (int j = 0; j < nRows; j++)
                    {
                        for (int i = 0; i < nColumns; i++)
                        {
                            // Offsets run from -size/2 to +size/2, for example -1..1 for 3
                            // columns; at x = 0 the offset -1 is clamped to column 0.
                            Color color = source.GetPixel(
                                ImageMath.Clamp(x + i - nColumns / 2, 0, nWidth - 1),
                                ImageMath.Clamp(y + j - nRows / 2, 0, nHeight - 1));
                            nRed += color.R * m_aKernel[j, i];
                            nGreen += color.G * m_aKernel[j, i];
                            nBlue += color.B * m_aKernel[j, i];
                        }
                    }
                    // Integer division truncates and negative responses clamp to 0. The
                    // three-argument FromArgb sets alpha to 255, so the input's alpha is dropped.
                    _bitmap.SetPixel(x, y, Color.FromArgb(
                        ImageMath.Clamp(nRed / nDivisor, 0, 255),
                        ImageMath.Clamp(nGreen / nDivisor, 0, 255),
                        ImageMath.Clamp(nBlue / nDivisor, 0, 255)));
                }
            }
            source.Dispose();
            return _bitmap;
        }

        public override object Clone()
        {
            return new OwnOptimizedConvolutionInt(this);
        }
        #endregion
    }
}
