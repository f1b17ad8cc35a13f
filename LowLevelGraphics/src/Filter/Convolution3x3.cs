using System.Drawing;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Applies the 3x3 kernel of a <see cref="CConvMatrix"/> to R, G and B in place: the weighted
    /// sum is divided by Factor, Offset is added and the result is clamped to 0..255. Neighbours
    /// are read from a copy, and border pixels repeat the nearest edge pixel. A Factor of 0 leaves
    /// the bitmap unchanged.
    /// </summary>
    public class Convolution3x3 : BaseImageFilter
    {
        #region members
        protected CConvMatrix m_ConvMatrix = null;
        #endregion

        #region ctor
        public Convolution3x3(CConvMatrix _convMatrix)
        {
            m_ConvMatrix = _convMatrix;
        }

        internal Convolution3x3(Convolution3x3 _convolution3x3)
        {
            m_ConvMatrix = _convolution3x3.m_ConvMatrix;
        }
        #endregion

        #region properties
        public CConvMatrix Matrix
        {
            get { return m_ConvMatrix; }
            set { m_ConvMatrix = value; }
        }
        #endregion

        #region methods
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            if (m_ConvMatrix.Factor == 0) return _bitmap;

            UnsafeBitmap source = (UnsafeBitmap)_bitmap.Clone();
            int[] aKernel = m_ConvMatrix.Kernel;
            int nWidth = _bitmap.Width;
            int nHeight = _bitmap.Height;

            for (int y = 0; y < nHeight; y++)
            {
                for (int x = 0; x < nWidth; x++)
                {
                    int nRed = 0, nGreen = 0, nBlue = 0;
                    for (int j = -1; j < 2; j++)
                    {
                        for (int i = -1; i < 2; i++)
                        {
                            Color color = source.GetPixel(ImageMath.Clamp(x + i, 0, nWidth - 1), ImageMath.Clamp(y + j, 0, nHeight - 1));
                            int nWeight = aKernel[(j + 1) * 3 + (i + 1)];
                            nRed += color.R * nWeight;
                            nGreen += color.G * nWeight;
                            nBlue += color.B * nWeight;
                        }
                    }
                    _bitmap.SetPixel(x, y, Color.FromArgb(
                        ImageMath.Clamp(nRed / m_ConvMatrix.Factor + m_ConvMatrix.Offset, 0, 255),
                        ImageMath.Clamp(nGreen / m_ConvMatrix.Factor + m_ConvMatrix.Offset, 0, 255),
                        ImageMath.Clamp(nBlue / m_ConvMatrix.Factor + m_ConvMatrix.Offset, 0, 255)));
                }
            }
            source.Dispose();
            return _bitmap;
        }

        public override object Clone()
        {
            return new Convolution3x3(this);
        }
        #endregion
    }
}
