/*
 * Applies a 3x3 kernel to each RGB channel, then multiplies by Factor, adds Bias and clamps every
 * result to 0..255. Execute first copies all pixels into a Color array, so each output is computed
 * from the original image and not from pixels already written. Neighbour coordinates wrap around,
 * so edge pixels use pixels from the opposite side. The default kernel has a single 1 in the
 * middle and leaves colors unchanged, though alpha is set to opaque.
 */
#region

using System;
using System.Drawing;

#endregion

namespace LowLevelGraphics.Filter
{
    public class ConvolutionCustom : BaseImageFilter
    {
        #region variables

        protected const int m_cnFilterWidth = 3;
        protected const int m_ncFilterHeight = 3;
        /// <summary>
        /// The kernel is indexed [filterX, filterY], so the first index is the horizontal offset
        /// from -1 to +1.
        /// </summary>
        protected double[,] m_adFilter = new double[m_cnFilterWidth,m_ncFilterHeight] {{0, 0, 0}, {0, 1, 0}, {0, 0, 0}};
        protected double m_dFactor = 1.0;
        protected double m_dBias = 0;

        #endregion

        public ConvolutionCustom()
        {
        }

        internal ConvolutionCustom(ConvolutionCustom _convolutionCustom)
        {
            m_dFactor = _convolutionCustom.m_dFactor;
            m_dBias = _convolutionCustom.m_dBias;
            // The clone shares the same kernel array, so changing an element through one filter's
            // Kernel also changes the other's.
            m_adFilter = _convolutionCustom.m_adFilter;
        }

        /// <summary>
        /// The loops always read 3x3 entries, so an array set here needs at least 3 by 3 elements.
        /// </summary>
        public double[,] Kernel
        {
            get { return m_adFilter; }
            set { m_adFilter = value; }
        }

        /// <summary>
        /// Scales each channel sum before Bias is added; an all-ones kernel with Factor 1/9
        /// averages the 3x3 neighbourhood.
        /// </summary>
        public double Factor
        {
            get { return m_dFactor; }
            set { m_dFactor = value; }
        }

        /// <summary>
        /// Added after scaling and before clamping; with a kernel whose entries sum to 0, Bias 128
        /// turns flat areas mid-gray.
        /// </summary>
        public double Bias
        {
            get { return m_dBias; }
            set { m_dBias = value; }
        }

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap bitmap = _bitmap;
            int width = bitmap.Width;
            int height = bitmap.Height;
            double nRed = 0;
            double nGreen = 0;
            double nBlue = 0;
            Color col = Color.Transparent;
            
            int xNegative = 0;
            int yNegative = 0;
            // The snapshot holds width*height colors, so the later reads never see output pixels.
            Color[,] aSource = new Color[width, height];
            for (int sx = 0; sx < width; sx++)
                for (int sy = 0; sy < height; sy++)
                    aSource[sx, sy] = bitmap.GetPixel(sx, sy);
            for (int x = 0; x < width; x++)
                for (int y = 0; y < height; y++)
                {
                    nRed = 0;
                    nGreen = 0;
                    nBlue = 0;
                    for (int filterX = 0; filterX < m_cnFilterWidth; filterX++)
                        for (int filterY = 0; filterY < m_ncFilterHeight; filterY++)
                        {
                            // Adding width before the modulo keeps the index non-negative: at x =
                            // 0 with filterX = 0 this gives width - 1.
                            xNegative = ((x - 1) + filterX + width)%width;
                            yNegative = (y - 1 + filterY + height)%height;
                            col = aSource[xNegative, yNegative];

                            // Sums may go below 0 or above 255 with negative or large weights;
                            // they are clamped only when the pixel is written.
                            nRed += (col.R*m_adFilter[filterX, filterY]);
                            nGreen += (col.G*m_adFilter[filterX, filterY]);
                            nBlue += (col.B*m_adFilter[filterX, filterY]);
                        }
                    // Results are written into the same bitmap, while neighbours are read from a copy
                    // of the original pixels. Alpha is reset to opaque.
                    bitmap.SetPixel(x, y,
                                    Color.FromArgb(Math.Min(Math.Max((int) (m_dFactor*nRed + m_dBias), 0), 255),
                                                   Math.Min(Math.Max((int) (m_dFactor*nGreen + m_dBias), 0), 255),
                                                   Math.Min(Math.Max((int) (m_dFactor*nBlue + m_dBias), 0), 255)));
                }
            return _bitmap;
        }

        public override object Clone()
        {
            return new ConvolutionCustom(this);
        }
    }
}
