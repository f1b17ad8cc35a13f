namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Computes the response of one 3x3 kernel at single positions of a bitmap.
    /// </summary>
    public class CNewImageFilters
    {
        #region members
        protected ConvolutionMatrixCustom m_ConvolutionMatrix = null;
        #endregion

        public CNewImageFilters(ConvolutionMatrixCustom _convolutionMatrix)
        {
            m_ConvolutionMatrix = _convolutionMatrix;
        }

        /// <summary>
        /// Weighted sum of the grey values of the 3x3 window whose top-left pixel is (_nX, _nY),
        /// times Factor plus Bias. The window must lie inside the bitmap.
        /// </summary>
        public int ApplyConvolution(UnsafeBitmap _bitmap, int _nX, int _nY)
        {
            double[,] aKernel = m_ConvolutionMatrix.Kernel;
            double dSum = 0;
            for (int x = 0; x < 3; x++)
            {
                for (int y = 0; y < 3; y++)
                {
                    dSum += ColorFunctions.Gray(_bitmap.GetPixel(_nX + x, _nY + y)) * aKernel[x, y];
                }
            }
            return (int)(dSum * m_ConvolutionMatrix.Factor + m_ConvolutionMatrix.Bias);
        }
    }
}
