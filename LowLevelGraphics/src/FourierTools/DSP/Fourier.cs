using System;

namespace FourierTools.DSP
{
    /// <summary>
    /// Fast Fourier transforms (radix 2, in place, not normalized).
    /// Forward uses the kernel e^(-2πi·k·n/N), Backward e^(+2πi·k·n/N); Backward(Forward(x)) = N·x.
    /// </summary>
    public static class Fourier
    {
        #region Public Methods
        /// <summary>
        /// One-dimensional FFT of the _nLength values starting at _nStart, every _nStride-th one.
        /// _nLength must be a power of 2.
        /// </summary>
        public static void FFT(ComplexF[] _aData, int _nStart, int _nStride, int _nLength, FourierDirection _direction)
        {
            if (!IsPowerOf2(_nLength))
            {
                throw new ArgumentOutOfRangeException("_nLength", "length must be a power of 2");
            }

            // bit reversal
            int j = 0;
            for (int i = 0; i < _nLength - 1; i++)
            {
                if (i < j)
                {
                    int a = _nStart + i * _nStride;
                    int b = _nStart + j * _nStride;
                    ComplexF temp = _aData[a];
                    _aData[a] = _aData[b];
                    _aData[b] = temp;
                }
                int k = _nLength >> 1;
                while (k <= j)
                {
                    j -= k;
                    k >>= 1;
                }
                j += k;
            }

            // butterflies
            double dSign = _direction == FourierDirection.Forward ? -1.0 : 1.0;
            for (int nHalf = 1; nHalf < _nLength; nHalf <<= 1)
            {
                double dAngle = dSign * Math.PI / nHalf;
                for (int m = 0; m < nHalf; m++)
                {
                    ComplexF w = new ComplexF((float)Math.Cos(dAngle * m), (float)Math.Sin(dAngle * m));
                    for (int i = m; i < _nLength; i += nHalf << 1)
                    {
                        int a = _nStart + i * _nStride;
                        int b = a + nHalf * _nStride;
                        ComplexF t = w * _aData[b];
                        _aData[b] = _aData[a] - t;
                        _aData[a] = _aData[a] + t;
                    }
                }
            }
        }

        /// <summary>
        /// Two-dimensional FFT of row-major data (_nXLength values per row, _nYLength rows), in place.
        /// Both lengths must be powers of 2.
        /// </summary>
        public static void FFT2(ComplexF[] _aData, int _nXLength, int _nYLength, FourierDirection _direction)
        {
            for (int y = 0; y < _nYLength; y++)
            {
                FFT(_aData, y * _nXLength, 1, _nXLength, _direction);
            }
            for (int x = 0; x < _nXLength; x++)
            {
                FFT(_aData, x, _nXLength, _nYLength, _direction);
            }
        }
        #endregion

        #region Private Methods
        private static bool IsPowerOf2(int _nValue)
        {
            return _nValue > 0 && (_nValue & (_nValue - 1)) == 0;
        }
        #endregion
    }
}
