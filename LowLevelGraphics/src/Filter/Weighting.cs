/*
 * Reads neighbours from a clone and writes into the given bitmap, so every result is built from
 * original values only. The clone is disposed before returning. Because the loops skip the outer
 * ring, a picture with a side shorter than 3 pixels comes back unchanged.
 */
using System.Drawing;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Weighted mean of the 3x3 neighbourhood: the centre pixel counts with the given weight, each
    /// of the eight neighbours once, and the offset is added (result clamped to 0..255).
    /// Weighting(1, 0) is the plain 3x3 mean. The border pixels stay as they are.
    /// </summary>
    public class Weighting : BaseImageFilter
    {
        #region Fields
        protected int m_nWeight = 1;
        protected int m_nOffset = 0;
        #endregion

        #region Constructors
        public Weighting(int _nWeight, int _nOffset)
        {
            m_nWeight = _nWeight;
            m_nOffset = _nOffset;
        }

        /// <summary>
        /// Copies weight and offset, so Clone yields a filter with the same behaviour.
        /// </summary>
        internal Weighting(Weighting _weighting)
        {
            m_nWeight = _weighting.m_nWeight;
            m_nOffset = _weighting.m_nOffset;
        }
        #endregion

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap bitmapSource = (UnsafeBitmap)_bitmap.Clone();
            int nWidth = _bitmap.Width;
            int nHeight = _bitmap.Height;
            // The divisor is the total weight; weight 8 gives 16, and the centre then supplies
            // half the result. _nWeight must not be -8, which would make the divisor zero.
            int nDivisor = 8 + m_nWeight;
            Color color = Color.Transparent;

            for (int y = 1; y < nHeight - 1; y++)
            {
                for (int x = 1; x < nWidth - 1; x++)
                {
                    int nR = 0, nG = 0, nB = 0;
                    for (int dy = -1; dy <= 1; dy++)
                    {
                        for (int dx = -1; dx <= 1; dx++)
                        {
                            // The centre pixel is multiplied by m_nWeight, and each of the eight
                            // neighbours counts once.
                            int nFactor = (dx == 0 && dy == 0) ? m_nWeight : 1;
                            color = bitmapSource.GetPixel(x + dx, y + dy);
                            nR += nFactor * color.R;
                            nG += nFactor * color.G;
                            nB += nFactor * color.B;
                        }
                    }
                    // Division truncates before the offset is added. With weight 1, neighbours of
                    // 100 and a centre of 101, the sum is 901 and 901/9 = 100, so offset 30 gives
                    // 130; 250 + 30 would clamp to 255.
                    _bitmap.SetPixel(x, y, Color.FromArgb(
                        ImageMath.Clamp(nR / nDivisor + m_nOffset, 0, 255),
                        ImageMath.Clamp(nG / nDivisor + m_nOffset, 0, 255),
                        ImageMath.Clamp(nB / nDivisor + m_nOffset, 0, 255)));
                }
            }
            bitmapSource.Dispose();
            return _bitmap;
        }

        public override object Clone()
        {
            return new Weighting(this);
        }
    }
}
