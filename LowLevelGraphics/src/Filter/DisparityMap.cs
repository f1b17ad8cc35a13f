using System;
using System.Drawing;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Disparity map of a stereo pair by block matching: for each pixel of the left view the
    /// window around it is compared with the windows of the right view shifted 0..MaxDisparity
    /// pixels to the left, on gray values, with the measure MODE gives. The best shift d is
    /// written as gray d * 255 / MaxDisparity (near objects bright). Pixels whose window or shift
    /// leaves the picture stay black.
    /// </summary>
    public class DisparityMap : BaseImageFilter, ITwoSourceFilter
    {
        #region Fields
        protected DISPARITY_MAP m_Mode = DISPARITY_MAP.SAD;
        protected int m_nWindowRadius = 2;
        protected int m_nMaxDisparity = 16;
        #endregion

        #region Constructors
        public DisparityMap()
        {
        }

        internal DisparityMap(DisparityMap _disparityMap)
        {
            m_Mode = _disparityMap.m_Mode;
            m_nWindowRadius = _disparityMap.m_nWindowRadius;
            m_nMaxDisparity = _disparityMap.m_nMaxDisparity;
        }
        #endregion

        #region Properties
        /// <summary>
        /// The matching measure.
        /// </summary>
        public DISPARITY_MAP MODE
        {
            get { return m_Mode; }
            set { m_Mode = value; }
        }
        #endregion

        #region Methods
        public UnsafeBitmap Process(UnsafeBitmap _bitmapLeft, UnsafeBitmap _bitmapRight)
        {
            int nWidth = _bitmapLeft.Width;
            int nHeight = _bitmapLeft.Height;
            int r = m_nWindowRadius;
            int[,] aLeft = GrayValues(_bitmapLeft);
            int[,] aRight = GrayValues(_bitmapRight);
            UnsafeBitmap bitmapResult = new UnsafeBitmap(Definitions.Black, new Size(nWidth, nHeight));

            for (int y = r; y < nHeight - r; y++)
            {
                for (int x = r; x < nWidth - r; x++)
                {
                    int nBest = 0;
                    double dBest = double.MaxValue;
                    for (int d = 0; d <= m_nMaxDisparity && x - d - r >= 0; d++)
                    {
                        double dCost = Cost(aLeft, aRight, x, y, d);
                        if (dCost < dBest)
                        {
                            dBest = dCost;
                            nBest = d;
                        }
                    }
                    bitmapResult.SetGrayPixel(x, y, nBest * 255 / m_nMaxDisparity);
                }
            }
            return bitmapResult;
        }

        /// <summary>
        /// The cost of matching the left window at (x, y) with the right window at (x - d, y);
        /// lower is better (the correlation measures are negated).
        /// </summary>
        protected double Cost(int[,] _aLeft, int[,] _aRight, int _x, int _y, int _d)
        {
            int r = m_nWindowRadius;
            double dSumL = 0, dSumR = 0;
            int n = (2 * r + 1) * (2 * r + 1);
            for (int dy = -r; dy <= r; dy++)
            {
                for (int dx = -r; dx <= r; dx++)
                {
                    dSumL += _aLeft[_x + dx, _y + dy];
                    dSumR += _aRight[_x + dx - _d, _y + dy];
                }
            }
            double dMeanL = dSumL / n, dMeanR = dSumR / n;
            // Z...: zero mean; L...: right window scaled to the left mean
            double dSubL = 0, dSubR = 0, dScale = 1;
            switch (m_Mode)
            {
                case DISPARITY_MAP.ZSAD: case DISPARITY_MAP.ZSSD: case DISPARITY_MAP.ZNCC:
                    dSubL = dMeanL; dSubR = dMeanR;
                    break;
                case DISPARITY_MAP.LSAD: case DISPARITY_MAP.LSSD:
                    dScale = dMeanR == 0 ? 1 : dMeanL / dMeanR;
                    break;
            }

            double dCost = 0, dLR = 0, dLL = 0, dRR = 0;
            for (int dy = -r; dy <= r; dy++)
            {
                for (int dx = -r; dx <= r; dx++)
                {
                    int nL = _aLeft[_x + dx, _y + dy];
                    int nR = _aRight[_x + dx - _d, _y + dy];
                    double l = nL - dSubL;
                    double rr = dScale * nR - dSubR;
                    switch (m_Mode)
                    {
                        case DISPARITY_MAP.SAD: case DISPARITY_MAP.ZSAD: case DISPARITY_MAP.LSAD:
                            dCost += Math.Abs(l - rr);
                            break;
                        case DISPARITY_MAP.SSD: case DISPARITY_MAP.ZSSD: case DISPARITY_MAP.LSSD:
                            dCost += (l - rr) * (l - rr);
                            break;
                        case DISPARITY_MAP.NCC: case DISPARITY_MAP.ZNCC:
                            dLR += l * rr; dLL += l * l; dRR += rr * rr;
                            break;
                        case DISPARITY_MAP.SHD:
                            dCost += BitCount(nL ^ nR);
                            break;
                    }
                }
            }
            if (m_Mode == DISPARITY_MAP.NCC || m_Mode == DISPARITY_MAP.ZNCC)
            {
                double dNorm = Math.Sqrt(dLL * dRR);
                dCost = dNorm == 0 ? (dLL == dRR ? -1 : 0) : -dLR / dNorm;
            }
            return dCost;
        }

        private static int BitCount(int _nValue)
        {
            int nCount = 0;
            for (; _nValue != 0; _nValue >>= 1) nCount += _nValue & 1;
            return nCount;
        }

        private static int[,] GrayValues(UnsafeBitmap _bitmap)
        {
            int[,] aValue = new int[_bitmap.Width, _bitmap.Height];
            for (int y = 0; y < _bitmap.Height; y++)
            {
                for (int x = 0; x < _bitmap.Width; x++)
                {
                    aValue[x, y] = _bitmap.GetGrayPixelValue(x, y);
                }
            }
            return aValue;
        }

        public override object Clone()
        {
            return new DisparityMap(this);
        }
        #endregion
    }
}
