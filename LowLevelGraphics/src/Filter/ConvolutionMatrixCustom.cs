namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// A <see cref="ConvolutionCustom"/> whose 3x3 kernel is given as integers, indexed like
    /// ConvolutionCustom.Kernel ([x, y]). Compass hands it to <see cref="CNewImageFilters"/>.
    /// </summary>
    public class ConvolutionMatrixCustom : ConvolutionCustom
    {
        public ConvolutionMatrixCustom(int[,] _aKernel)
        {
            for (int x = 0; x < m_cnFilterWidth; x++)
            {
                for (int y = 0; y < m_ncFilterHeight; y++)
                {
                    m_adFilter[x, y] = _aKernel[x, y];
                }
            }
        }

        internal ConvolutionMatrixCustom(ConvolutionMatrixCustom _convolutionMatrixCustom)
            : base(_convolutionMatrixCustom)
        {
        }

        public override object Clone()
        {
            return new ConvolutionMatrixCustom(this);
        }
    }
}
