/*
 * Static numeric routines for image-style buffers: a radix-2 FFT with its inverse, a DCT built on
 * that FFT, a Walsh–Hadamard transform with its own butterflies, a 13-tap wavelet transform, and
 * eigenvalue helpers sized for two-by-two matrices. The 2-D wrappers round each dimension up to a
 * power of two. They treat a buffer as rows of FWidth pixels with three interleaved channels,
 * transforming every value column and then every row per channel; the inverses go rows first, then
 * columns. The 1-D kernels take a length exponent r and need arrays of at least 2^r entries. The
 * wavelet code mirrors indices at the borders through MirrorIndex, and its inverses refill the
 * shared static hi and gi arrays before using them.
 */
using System;
using System.Linq;
namespace LowLevelGraphics
{
    public class Maths
    {
        /// <summary>
        /// Shared scratch filters: each inverse wavelet call rewrites them with h and g in reverse
        /// order (hi[k] = h[12 − k]) before reading them, so their contents on entry don't matter,
        /// but concurrent inverse calls write the same arrays.
        /// </summary>
        public static float[] gi=new float[13];
        public static float[] hi=new float[13];
        #region Algorithms
        /// <summary>
        /// Reflects an out-of-range index back into [0, nXSize) without repeating the edge sample:
        /// −2 becomes 2, and with nXSize = 8 an index of 8 becomes 6 and 9 becomes 5. Only one
        /// reflection is applied, so the result stays in range while the overshoot is at most
        /// nXSize − 1; the wavelet loops reach at most 7 past either end, which fits when the
        /// dimension is at least 8.
        /// </summary>
        public static int MirrorIndex(int nX,int nXSize)
        {
            if(nX<0)
                nX=-nX;
            if(!(nX<nXSize))
                nX=nXSize*2-nX-2;
            return nX;
        }
        /// <summary>
        /// Taps applied at offsets −6..6 around each even sample; their sums fill the first half of
        /// every transformed row or column.
        /// </summary>
        public static float[] h=new float[]{-0.00332761f,0.00569794f,0.0196637f,-0.0482603f,-0.0485391f,0.292562f,0.564406f,0.292562f,-0.0485391f,-0.0482602f,-0.0196637f,0.00569794f,-0.0033276f};
        /// <summary>
        /// Same magnitudes as h with every even-indexed tap negated; applied at offsets −5..7, one
        /// sample later than h, and their sums fill the second half of each transformed row or
        /// column.
        /// </summary>
        public static float[] g=new float[]{0.00332761f,0.00569794f,-0.0196637f,-0.0482603f,0.0485391f,0.292562f,-0.564406f,0.292562f,0.0485391f,-0.0482602f,0.0196637f,0.00569794f,0.0033276f};
        #region Transformation
        //FFT容器
        public static void FastFourierTransformation(PointD[] TD, PointD[] FD, int r)
        {
            // Radix-2 decimation-in-frequency FFT of N = 2^r points from TD into FD; both arrays
            // need at least N entries. Each of the r stages splits the current blocks in half,
            // writing the sum to the top half and the difference times a twiddle to the bottom
            // half; a bit-reversal pass then puts the result in natural order.
            int count = 1 << r;//点的个数

            // W[i] = cos(−2πi/N) + j·sin(−2πi/N). Only N/2 are needed because stage k uses
            // W[i·2^k] with i < 2^(r−k−1), so the index stays below N/2.
            PointD[] W = new PointD[count / 2];
            // Ping-pong buffers: x1 holds the current stage input, x2 receives its output, and x3
            // only serves as the temporary for swapping them.
            PointD[] x1 = new PointD[count];
            PointD[] x2 = new PointD[count];
            PointD[] x3 = new PointD[count];

            //计算加权系数，蝶形因子运算
            for (int i = 0; i < count / 2; i++)
            {
                double angle = -i * Math.PI * 2 / count;
                W[i].x = Math.Cos(angle);
                W[i].y = Math.Sin(angle);
            }

            //将时域点写入
            for (int i = 0; i < count; i++)
            {
                x1[i] = TD[i];
            }
            //蝶形运算实现
            for (int k = 0; k < r; k++)//分解成2的幂次
            {
                // Stage k has 2^k blocks of bfsize = 2^(r−k) points. For r = 3, stage 0 pairs i
                // with i + 4 using W[i], stage 1 works on two blocks of 4 with W[2i], and stage 2
                // on four pairs with W[0] = 1.
                for (int j = 0; j < 1 << k; j++)//每级运算中不同因子的数量
                {
                    int bfsize = 1 << (r - k);
                    for (int i = 0; i < bfsize / 2; i++)//不同因子的每一级蝶形运算的次数
                    {
                        int p = j * bfsize;
                        x2[i + p].x = x1[i + p].x + x1[i + p + bfsize/2].x;
                        x2[i + p].y = x1[i + p].y + x1[i + p + bfsize/2].y;
                        // Complex product (a − b)·W: real part Δx·Wx − Δy·Wy, imaginary part Δx·Wy
                        // + Δy·Wx.
                        x2[i + p + bfsize/2].x = (x1[i + p].x -x1[i + p + bfsize / 2].x ) * W[i * (1 << k)].x - (x1[i + p].y -x1[i + p + bfsize / 2].y ) * W[i * (1 << k)].y;
                        x2[i + p + bfsize/2].y = (x1[i + p].x - x1[i + p + bfsize/2].x ) * W[i * (1 << k)].y + (x1[i + p].y - x1[i + p + bfsize / 2].y) * W[i * (1 << k)].x;
                    }
                }
                // Swapping references makes this stage's output the next stage's input without
                // copying; after the last stage x1 holds the result in bit-reversed order.
                x3 = x1;
                x1 = x2;
                x2 = x3;
            }
            // p is j with its r low bits reversed: for r = 3, j = 1 (001) reads x1[4] (100) and j
            // = 6 (110) reads x1[3] (011).
            for (int j = 0; j < count; j++)
            {
                int p = 0;
                for (int i = 0; i < r; i++)
                {
                    if ((j & (1 << i)) != 0)
                    {
                        p += 1 << (r - i - 1);
                    }
                }
                FD[j] = x1[p];
            }



        }
        //平方根函数
        public static long sqrt(long i)
        {
            // Integer square root by Newton's step x ← (x + i/x)/2 starting at 1. The loop stops
            // when the new estimate equals the one from two steps earlier, which also ends a cycle
            // between two neighbouring values. For i = 16 the estimates run 8, 5, 4, 4 and 4 is
            // returned; for i = 0 the first step gives 0 and that is returned.
            long result = 0;
            long x = 1;
            long count;
            do
            {
                count = result;
                result = x;
                x = result + i / result; x >>= 1;

            } while (count != x);
            return x;
        }
        //滤波素数的判断
        public static bool IsPrime(long i)
        {
            // Trial division by every j from 2 through sqrt(i); the first divisor found returns
            // false. For 91, sqrt gives 9 and 7 divides it; for 97 nothing in 2..9 divides it, so
            // the result is true.
            long max = sqrt(i);//以i的平方根作为最大因子
            for (long j = 2; j <= max; j++)
            {
                if (i % j == 0)
                    return false;
            }
            return true;
        }
        /// <summary>
        /// 2-D forward FFT of a three-channel buffer. Sizes round up to powers of two (lWidth = 5
        /// gives FWidth = 8, r1 = 3), and TD and FD are indexed as FHeight rows of FWidth·3 values,
        /// so both must already use that padded stride. Every value column is transformed in place
        /// in TD first; then each row is split per channel and its transform written to FD. TD is
        /// left holding the column results, and the method returns true.
        /// </summary>
        public static bool Fourier(PointD[] TD, int lWidth, int lHeight, PointD[] FD)
        {
            //计算行列所包含的数据量
            int FWidth = 1, FHeight = 1, r1 = 0, r2 = 0;
            while (FWidth < lWidth)
            {
                FWidth *= 2;
                r1++;
            }
            while (FHeight < lHeight)
            {
                FHeight *= 2;
                r2++;
            }
            //变换列
            PointD[] TDH = new PointD[FHeight], FDH = new PointD[FHeight];
            // i steps over single values, not pixels, so each channel of each pixel column gets
            // its own FHeight-point transform.
            for (long i = 0; i < FWidth * 3; i++)
            {
                for (long j = 0; j < FHeight; j++)
                {
                    if (j * FWidth * 3 + i < FWidth * FHeight * 3)
                        TDH[j].x = TD[j * FWidth * 3 + i].x;
                    TDH[j].y = TD[j * FWidth * 3 + i].y;
                }
                FastFourierTransformation(TDH, FDH, r2);
                for (long j = 0; j < FHeight; j++)
                {
                    TD[j * FWidth * 3 + i].x = FDH[j].x;
                    TD[j * FWidth * 3 + i].y = FDH[j].y;

                }
            }
            //变换行
            PointD[] TDW = new PointD[FWidth], FDW = new PointD[FWidth];
            // The row pass reads the column results from TD; element k of channel j in row i sits
            // at i·FWidth·3 + k·3 + j.
            for (long i = 0; i < FHeight; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    for (long k = 0; k < FWidth; k++)
                    {
                        TDW[k].x = TD[i * FWidth * 3 + k * 3 + j].x;
                        TDW[k].y = TD[i * FWidth * 3 + k * 3 + j].y;
                    }
                    FastFourierTransformation(TDW, FDW, r1);
                    for (long k = 0; k < FWidth; k++)
                    {
                        FD[i * FWidth * 3 + k * 3 + j].x = FDW[k].x;
                        FD[i * FWidth * 3 + k * 3 + j].y = FDW[k].y;
                    }
                }
            }

            return true;
        }
        /// <summary>
        /// Inverse FFT through the forward one, using ifft(X) = conj(fft(conj(X)))/N. The input
        /// values are placed in the local TD1 and conjugated there, then the result lands in TD;
        /// both arrays need 2^power entries.
        /// </summary>
        public static void InverseFastFourierTransformation(PointD[] FD, PointD[] TD, int power)
        {
            int j;
            int count = 1 << power;
            PointD[] TD1 = new PointD[count];
            for (j = 0; j < count; j++)
                TD1[j] = FD[j];
            //计算共轭函数复数
            for (j = 0; j < count; j++)
                TD1[j].y = -TD1[j].y;

            FastFourierTransformation(TD1, TD, power);
            for (j = 0; j < count; j++)
            {
                // Both parts are scaled by 1/N, and the imaginary part is negated again to
                // complete the outer conjugate.
                TD[j].x /= count;
                TD[j].y = -TD[j].y / count;
            }
        }
        /// <summary>
        /// Inverse of Fourier, working in place on FD: it undoes the per-channel row transforms
        /// first and then the FWidth·3 value columns, the reverse of the forward order. The last
        /// loop copies rows below lHeight from FD into TD with the same padded stride FWidth·3, so
        /// TD must have that layout.
        /// </summary>
        public static void IFourier(PointD[] TD, int lWidth, int lHeight, PointD[] FD)
        {
            //待处理的数据长宽都要为2的整数幂次
            long FWidth = 1, FHeight = 1, pt;
            int r1 = 0, r2 = 0;
            while (FWidth < lWidth)
            {
                FWidth *= 2;
                r1++;
            }
            while (FHeight < lHeight)
            {
                FHeight *= 2;
                r2++;
            }
            //逆变换行
            PointD[] TDW = new PointD[FWidth], FDW = new PointD[FWidth];
            for (long i = 0; i < FHeight; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    for (pt = 0; pt < FWidth; pt++)
                        FDW[pt] = FD[i * FWidth * 3 + pt * 3 + j];
                    InverseFastFourierTransformation(FDW, TDW, r1);
                    for (pt = 0; pt < FWidth; pt++)
                        FD[i * FWidth * 3 + pt * 3 + j] = TDW[pt];
                }
            }
            //逆变换列
            PointD[] TDH = new PointD[FHeight], FDH = new PointD[FHeight];
            for (long i = 0; i < FWidth * 3; i++)
            {
                for (pt = 0; pt < FHeight; pt++)
                    FDH[pt] = FD[pt * FWidth * 3 + i];
                InverseFastFourierTransformation(FDH, TDH, r2);
                for (pt = 0; pt < FHeight; pt++)
                    FD[pt * FWidth * 3 + i] = TDH[pt];
            }
            //更新结果到原图像对应区域
            for (long i = 0; i < FHeight; i++)
            {
                for (long j = 0; j < FWidth * 3; j++)
                {
                    if (i < lHeight && j < 3 * FWidth)
                        TD[i * 3 * FWidth + j] = FD[i * FWidth * 3 + j];
                }
            }

        }

        /// <summary>
        /// One level of the 2-D wavelet transform, in place on an nX × nY buffer of three
        /// interleaved channels (row stride nX·3). Each row per channel is filtered at every even x
        /// with h over x−6..x+6 and g over x−5..x+7. The h sums fill positions 0..nX/2−1 and the g
        /// sums fill nX/2..nX−1: for nX = 8, starts 0, 2, 4, 6 give outputs 0–3 and 4–7. Columns
        /// are then handled the same way; nX and nY should be even and at least 8.
        /// </summary>
        public static void DWT1(int[] lpData, int nX, int nY)
        {
            float f, f1;
            // lpTemp collects one transformed row so the source values are not overwritten while
            // their neighbours are still being read.
            float[] lpTemp = new float[nX];
            float[] lpTemp1 = new float[nY];
            for (int y = 0; y < nY; y++)
            {
                for (int k = 0; k < 3; k++)
                {
                    for (int nX1 = 0; nX1 < nX; nX1 += 2)
                    {
                        f = f1 = 0;
                        for (int i = -6; i <= 6; i++)
                        {
                            // MirrorIndex reflects taps before 0 or past nX − 1, so at x = 0 the
                            // tap at offset −3 reads sample 3.
                            f += lpData[y * nX * 3 + MirrorIndex(nX1 + i, nX) * 3 + k] * Maths.h[i + 6];
                        }
                        for (int i = -5; i <= 7; i++)
                        {
                            f1 += lpData[y * nX * 3 + MirrorIndex(nX1 + i, nX) * 3 + k] * Maths.g[i + 5];
                        }
                        lpTemp[nX1 / 2] = f;
                        lpTemp[nX1 / 2 + nX / 2] = f1;
                    }
                    // The (int) cast truncates toward zero, so fractional parts are lost before
                    // the column pass.
                    for (int i = 0; i < nX; i++)
                        lpData[y * nX * 3 + i * 3 + k] = (int)lpTemp[i];
                }
            }
            // The column pass reads the row-transformed data, so the top-left quarter ends up
            // filtered by h in both directions.
            for (int x1 = 0; x1 < nX; x1++)
            {
                for (int k = 0; k < 3; k++)
                {
                    for (int y = 0; y < nY; y += 2)
                    {
                        f = f1 = 0;
                        for (int i = -6; i <= 6; i++)
                        {
                            f += lpData[MirrorIndex(y + i, nY) * nX * 3 + x1 * 3 + k] * Maths.h[i + 6];
                        }
                        for (int i = -5; i <= 7; i++)
                        {
                            f1 += lpData[MirrorIndex(y + i, nY) * nX * 3 + x1 * 3 + k] * Maths.g[i + 5];
                        }
                        lpTemp1[y / 2] = f;
                        lpTemp1[y / 2 + nY / 2] = f1;
                    }
                    //写回去
                    for (int i = 0; i < nY; i++)
                        lpData[i * nX * 3 + x1 * 3 + k] = (int)lpTemp1[i];
                }
            }

        }

        /// <summary>
        /// Inverse of DWT1 for the same three-channel layout, undoing columns first and then rows.
        /// In each column, the first nY/2 values are spread to even positions with zeros between
        /// them and filtered with hi over offsets −6..6. The last nY/2 values are spread the same
        /// way and filtered with gi over −7..5, and the two results are added. Rows are rebuilt the
        /// same way from their left and right halves.
        /// </summary>
        public static void IDWT1(int[] lpData, int nX, int nY)
        {
            int k, k1;
            float f, f1;
            float[] lpTemp = new float[Math.Max(nX, nY)];
            float[] lpTemp1 = new float[Math.Max(nX, nY)];
            // Reversed filters hi[k] = h[12 − k] and gi[k] = g[12 − k]; these shared static arrays
            // are rewritten on every call.
            for (k = 0; k < 13; k++)
            {
                hi[k] = h[12 - k];
                gi[k] = g[12 - k];
            }
            for (int x = 0; x < nX; x++)
            {
                for (k1 = 0; k1 < 3; k1++)
                {
                    // Zero insertion: input y goes to position 2y, so with nY = 8 inputs 0..3 land
                    // at 0, 2, 4, 6 and the odd slots hold 0.
                    for (int y = 0; y < nY / 2; y++)
                    {
                        lpTemp[y * 2] = lpData[y * nX * 3 + x * 3 + k1];
                        lpTemp[y * 2 + 1] = 0;


                    }
                    for (k = 0; k < nY; k++)
                    {
                        f = 0;
                        for (int i = -6; i <= 6; i++)
                        {

                            f += lpTemp[MirrorIndex(k + i, nY)] * hi[i + 6];
                            lpTemp1[k] = f;
                        }
                    }

                    for (int y = 0; y < nY / 2; y++)
                    {
                        lpTemp[y * 2] = lpData[(y + nY / 2) * nX * 3 + x * 3 + k1];
                        lpTemp[y * 2 + 1] = 0;


                    }
                    // gi runs over offsets −7..5, one sample earlier than hi, the opposite of the
                    // forward g which started one sample later than h.
                    for (k = 0; k < nY; k++)
                    {
                        f = 0;
                        for (int i = -7; i <= 5; i++)
                        {
                            f += lpTemp[MirrorIndex(k + i, nY)] * gi[i + 7];
                        }
                        // Adds the second-half contribution to the first-half result already
                        // stored in lpTemp1[k].
                        f1 = f + lpTemp1[k];
                        lpTemp1[k] = f1;
                    }
                    for (int i = 0; i < nY; i++)
                        lpData[i * nX * 3 + x * 3 + k1] = (int)lpTemp1[i];
                }
            }

            for (int y = 0; y < nY; y++)
            {
                for (k1 = 0; k1 < 3; k1++)
                {
                    for (int x = 0; x < nX / 2; x++)
                    {
                        lpTemp[x * 2] = lpData[y * nX * 3 + x * 3 + k1];
                        lpTemp[x * 2 + 1] = 0;


                    }
                    for (k = 0; k < nX; k++)
                    {
                        f = 0;
                        for (int i = -6; i <= 6; i++)
                        {
                            f += lpTemp[MirrorIndex(k + i, nX)] * hi[i + 6];
                        }
                        lpTemp1[k] = f;
                    }

                    for (int x = 0; x < nX / 2; x++)
                    {
                        // The right-half value for pixel x is pixel x + nX/2, written here as an
                        // extra nX·3/2 values; that equals (nX/2)·3 only when nX is even.
                        lpTemp[x * 2] = lpData[y * nX * 3 + x * 3 + nX * 3 / 2 + k1];
                        lpTemp[x * 2 + 1] = 0;


                    }
                    for (k = 0; k < nX; k++)
                    {
                        f = 0;
                        for (int i = -7; i <= 5; i++)
                        {
                            f += gi[i + 7] * lpTemp[MirrorIndex(k + i, nX)];
                        }
                        f1 = f + lpTemp1[k];
                        lpTemp1[k] = f1;
                    }
                    for (int i = 0; i < nX; i++)
                        lpData[y * nX * 3 + i * 3 + k1] = (int)lpTemp1[i] * 4;
                }
            }
        }
        #endregion
        #region DCT
        /// <summary>
        /// Orthonormal DCT-II of N = 2^r samples, computed with one FFT of length 2N whose first N
        /// real slots hold the input and the rest zeros. For output i, X.x·cos(πi/2N) +
        /// X.y·sin(πi/2N) is the real part of X_i·e^(−jπi/2N), which equals Σ
        /// f[n]·cos(πi(2n+1)/2N). That sum is scaled by √(1/N) for i = 0 and by √(2/N) otherwise.
        /// </summary>
        public static void DCT(double[] f, double[] F, int r)
        {
            double Temp;
            long nLen = 1 << r;
            PointD[] TD = new PointD[nLen * 2], FD = new PointD[nLen * 2];


            // The upper half of TD must be zero so the FFT sees the input followed by N zeros.
            for (int i = 0; i < nLen * 2; i++)
            {
                TD[i].x = 0; TD[i].y = 0;
                FD[i].x = 0; FD[i].x = 0;
            }
            for (int i = 0; i < nLen; i++)
                TD[i].x = f[i];
            FastFourierTransformation(TD, FD, r + 1);
            // Temp is 1/√N for the DC term, then √(2/N) for the rest; for N = 8 these are about
            // 0.354 and 0.5.
            Temp = 1 / System.Math.Sqrt(nLen);
            F[0] = FD[0].x * Temp;
            Temp *= System.Math.Sqrt(2);
            for (int i = 1; i < nLen; i++)
                F[i] = (FD[i].x * System.Math.Cos(i * System.Math.PI / (nLen * 2)) + FD[i].y * System.Math.Sin(i * System.Math.PI / (nLen * 2))) * Temp;
        }
        /// <summary>
        /// 2-D DCT over the padded three-channel layout, with sizes rounded up to powers of two and
        /// row stride FWidth·3. Every value column of f is transformed in place first; then each
        /// row per channel is transformed and written to F. f is left holding the column results,
        /// and both arrays need FWidth·FHeight·3 entries.
        /// </summary>
        public static void FreqDCT(double[] f, double[] F, long lWidth, long lHeight)
        {
            long FWidth = 1, FHeight = 1, x, y;
            int r1 = 0, r2 = 0;
            while (FWidth < lWidth)
            {
                FWidth *= 2; r1++;
            }
            while (FHeight < lHeight)
            {
                FHeight *= 2; r2++;
            }
            double[] TH = new double[FHeight], FH = new double[FHeight];
            //变换列
            for (x = 0; x < FWidth * 3; x++)
            {
                for (y = 0; y < FHeight; y++)
                {
                    TH[y] = f[y * FWidth * 3 + x];
                }
                // DCT with r2 reads and writes exactly FHeight = 2^r2 entries, matching TH and FH.
                DCT(TH, FH, r2);
                for (y = 0; y < FHeight; y++)
                    f[y * FWidth * 3 + x] = FH[y];
            }
            //变换行
            double[] TW = new double[FWidth], FW = new double[FWidth];
            for (y = 0; y < FHeight; y++)
            {
                for (int k = 0; k < 3; k++)
                {
                    for (x = 0; x < FWidth; x++)
                    {
                        TW[x] = f[y * FWidth * 3 + x * 3 + k];
                    }
                    DCT(TW, FW, r1);
                    for (x = 0; x < FWidth; x++)
                        F[y * FWidth * 3 + x * 3 + k] = FW[x];
                }

            }
        }
        /// <summary>
        /// Inverse of DCT for N = 2^r coefficients, using an inverse FFT of length 2N. Coefficient
        /// i is multiplied by e^(jπi/2N) and zero-padded. The inverse FFT divides by 2N, so
        /// multiplying the real part back by 2N gives Σ F[i]·cos(πi(2n+1)/2N). Scaling that by
        /// √(2/N) weights every term alike, and Temp1 = (√(1/N) − √(2/N))·F[0] brings the DC term
        /// back to the √(1/N) weight DCT used.
        /// </summary>
        public static void IDCT(double[] F, double[] f, int r)
        {
            int i;
            double Temp, Temp1;
            long nLen = 1 << r;
            PointD[] TD = new PointD[nLen * 2], FD = new PointD[nLen * 2];


            for (i = 0; i < nLen * 2; i++)
            {
                TD[i].x = 0; TD[i].y = 0;
                FD[i].x = 0; FD[i].x = 0;
            }
            for (i = 0; i < nLen; i++)
            {
                TD[i].x = F[i] * System.Math.Cos(i * System.Math.PI / (nLen * 2));
                TD[i].y = F[i] * System.Math.Sin(i * System.Math.PI / (nLen * 2));
            }
            InverseFastFourierTransformation(TD, FD, r + 1);
            Temp = System.Math.Sqrt(2.0 / nLen); Temp1 = (System.Math.Sqrt(1.0 / nLen) - Temp) * F[0];
            for (i = 0; i < nLen; i++)
                f[i] = Temp1 + FD[i].x * Temp * 2 * nLen;
        }
        #endregion
        #region BidiagonalizeAndSVD
        /// <summary>
        /// Splits a two-by-two matrix into diagonal (MainCross) and off-diagonal (HypoCross) parts
        /// with a matching transform in QMatrix, the input BSTQ expects; only Matrix[0..1, 0..1] is
        /// read. With n fixed at 1, d stays 0 and the first branch stores QMatrix[0,1] in
        /// HypoCross[1], which the next step moves to HypoCross[0]. The final loop reads the
        /// diagonal and turns QMatrix into the identity. For {{a, b}, {c, e}} the result is
        /// MainCross = {a, e}, HypoCross = {b, 0} and QMatrix = I.
        /// </summary>
        public static void THREECROSS(double[,] Matrix, double[,] QMatrix, double[] MainCross, double[] HypoCross)
        {
            for (int n = 0; n <= 1; n++)
            {
                for (int m = 0; m <= 1; m++)
                {
                    QMatrix[n, m] = Matrix[n, m];
                }
            }
            for (int n = 1; n >= 1; n--)
            {
                double d = 0.0;
                if (n > 1)
                {
                    for (int k = 0; k <= n - 1; k++)
                    {
                        d += QMatrix[k, n] * QMatrix[k, n];
                    }
                }
                if (d + 1.0 == 1.0)
                {
                    HypoCross[n] = 0.0;
                    if (n == 1)
                        HypoCross[n] = QMatrix[n - 1, n];
                    MainCross[n] = 0.0;
                }
                else
                {
                    HypoCross[n] = Math.Sqrt(d);
                    if (QMatrix[n - 1, n] > 0.0)
                        HypoCross[n] = -HypoCross[n];
                    d -= QMatrix[n - 1, n] * HypoCross[n];
                    QMatrix[n - 1, n] = QMatrix[n - 1, n] - HypoCross[n];
                    double f = 0.0;
                    for (int j = 0; j <= n - 1; j++)
                    {
                        QMatrix[n, j] = QMatrix[j, n] / d;
                        double u = 0.0;
                        for (int k = 0; k <= j; k++)
                        {
                            u = u + QMatrix[k, j] * QMatrix[k, n];
                        }
                        if (j + 1 <= n - 1)
                        {
                            for (int k = j + 1; k <= n - 1; k++)
                            {
                                u = u + QMatrix[j, k] * QMatrix[k, n];
                            }
                        }
                        HypoCross[j] = u / d;
                        f = f + u * QMatrix[n, j];
                    }
                    double g = f / (d + d);
                    for (int j = 0; j <= n - 1; j++)
                    {
                        f = QMatrix[j, n];
                        double u = HypoCross[j] - g * f;
                        HypoCross[j] = u;
                        for (int k = 0; k <= j; k++)
                        {
                            QMatrix[k, j] = QMatrix[k, j] - f * HypoCross[k] - u * QMatrix[k, n];
                        }
                    }
                    MainCross[n] = d;
                }
            }
            for (int n = 0; n <= 0; n++)
            {
                HypoCross[n] = HypoCross[n + 1];
            }
            HypoCross[1] = 0.0;
            MainCross[0] = 0.0;
            for (int n = 0; n <= 1; n++)
            {
                if ((MainCross[n] != 0.0) && ((n - 1) >= 0))
                {
                    for (int j = 0; j <= n - 1; j++)
                    {
                        double u = 0.0;
                        for (int k = 0; k <= n - 1; k++)
                        {
                            u = u + QMatrix[k, n] * QMatrix[j, k];
                        }
                        for (int k = 0; k <= n - 1; k++)
                        {
                            QMatrix[j, k] = QMatrix[j, k] - u * QMatrix[n, k];
                        }
                    }
                }
                MainCross[n] = QMatrix[n, n];
                QMatrix[n, n] = 1.0;
                if ((n - 1) >= 0)
                {
                    for (int j = 0; j <= n - 1; j++)
                    {
                        QMatrix[j, n] = 0.0; QMatrix[n, j] = 0.0;
                    }
                }
            }
        }
        #endregion
        #region WaveletTransform
        /// <summary>
        /// Single-channel form of DWT1: the same h/g filtering at even positions along each row and
        /// then each column of an nX × nY int buffer with row stride nX. h sums go to the first
        /// half and g sums to the second, truncated to int. Both sizes should be even and at least
        /// 8 so the halves split exactly and MirrorIndex stays in range.
        /// </summary>
        public static void DiscreteWaveletTransform(int[] lpData, int nX, int nY)
        {
            float f, f1;
            float[] lpTemp = new float[nX];
            float[] lpTemp1 = new float[nY];
            for (int y = 0; y < nY; y++)
            {
                for (int nX1 = 0; nX1 < nX; nX1 += 2)
                {
                    f = f1 = 0;
                    for (int i = -6; i <= 6; i++)
                    {
                        f += lpData[y * nX + MirrorIndex(nX1 + i, nX)] * h[i + 6];
                    }
                    for (int i = -5; i <= 7; i++)
                    {
                        f1 += lpData[y * nX + MirrorIndex(nX1 + i, nX)] * g[i + 5];
                    }
                    lpTemp[nX1 / 2] = f;
                    lpTemp[nX1 / 2 + nX / 2] = f1;
                }
                for (int i = 0; i < nX; i++)
                    lpData[y * nX + i] = (int)lpTemp[i];
            }
            // Columns are filtered only after every row is done, so they see row-transformed
            // values.
            for (int x1 = 0; x1 < nX; x1++)
            {
                for (int y = 0; y < nY; y += 2)
                {
                    f = f1 = 0;
                    for (int i = -6; i <= 6; i++)
                    {
                        f += lpData[MirrorIndex(y + i, nY) * nX + x1] * h[i + 6];
                    }
                    for (int i = -5; i <= 7; i++)
                    {
                        f1 += lpData[MirrorIndex(y + i, nY) * nX + x1] * g[i + 5];
                    }
                    lpTemp1[y / 2] = f;
                    lpTemp1[y / 2 + nY / 2] = f1;
                }
                for (int i = 0; i < nY; i++)
                    lpData[i * nX + x1] = (int)lpTemp1[i];
            }
        }

        /// <summary>
        /// Single-channel inverse matching DiscreteWaveletTransform: columns and then rows are each
        /// rebuilt by zero-inserting the two halves, filtering with hi and gi, and adding. It
        /// refills the shared hi and gi arrays first, and each final row value is truncated and
        /// then multiplied by 4.
        /// </summary>
        public static void InverseDicreteWaveletTransform(int[] lpData, int nX, int nY)
        {
            int k;
            float f, f1;
            float[] lpTemp = new float[Math.Max(nX, nY)];
            float[] lpTemp1 = new float[Math.Max(nX, nY)];
            for (k = 0; k < 13; k++)
            {
                hi[k] = h[12 - k];
                gi[k] = g[12 - k];
            }
            for (int x = 0; x < nX; x++)
            {
                for (int y = 0; y < nY / 2; y++)
                {
                    lpTemp[y * 2] = lpData[y * nX + x];
                    lpTemp[y * 2 + 1] = 0;


                }
                for (k = 0; k < nY; k++)
                {
                    f = 0;
                    for (int i = -6; i <= 6; i++)
                    {

                        f += lpTemp[MirrorIndex(k + i, nY)] * hi[i + 6];
                        lpTemp1[k] = f;
                    }
                }

                // The second half of the column starts at row nY/2.
                for (int y = 0; y < nY / 2; y++)
                {
                    lpTemp[y * 2] = lpData[(y + nY / 2) * nX + x];
                    lpTemp[y * 2 + 1] = 0;


                }
                for (k = 0; k < nY; k++)
                {
                    f = 0;
                    for (int i = -7; i <= 5; i++)
                    {
                        f += lpTemp[MirrorIndex(k + i, nY)] * gi[i + 7];
                    }
                    f1 = f + lpTemp1[k];
                    lpTemp1[k] = f1;
                }
                for (int i = 0; i < nY; i++)
                    lpData[i * nX + x] = (int)lpTemp1[i];
            }

            for (int y = 0; y < nY; y++)
            {
                for (int x = 0; x < nX / 2; x++)
                {
                    lpTemp[x * 2] = lpData[y * nX + x];
                    lpTemp[x * 2 + 1] = 0;


                }
                for (k = 0; k < nX; k++)
                {
                    f = 0;
                    for (int i = -6; i <= 6; i++)
                    {
                        f += lpTemp[MirrorIndex(k + i, nX)] * hi[i + 6];
                    }
                    lpTemp1[k] = f;
                }

                for (int x = 0; x < nX / 2; x++)
                {
                    // The right-half value for position x sits at x + nX/2 in the same row.
                    lpTemp[x * 2] = lpData[y * nX + x + nX / 2];
                    lpTemp[x * 2 + 1] = 0;


                }
                for (k = 0; k < nX; k++)
                {
                    f = 0;
                    for (int i = -7; i <= 5; i++)
                    {
                        f += gi[i + 7] * lpTemp[MirrorIndex(k + i, nX)];
                    }
                    f1 = f + lpTemp1[k];
                    lpTemp1[k] = f1;
                }
                for (int i = 0; i < nX; i++)
                    lpData[y * nX + i] = (int)lpTemp1[i] * 4;
            }

        }
        #endregion
        #region BidiagonalQR
        /// <summary>
        /// Shifted QR iteration that drives the off-diagonal HypoCross[0] of a two-by-two
        /// tridiagonal matrix below tolerance, leaving the eigenvalues in MainCross in ascending
        /// order. Each rotation also acts on rows k and k+1 of Matrix, so the transform it held on
        /// entry accumulates them, and row n stays paired with MainCross[n] through the sort. With
        /// a small Eps, MainCross = {2, 2} and HypoCross[0] = 1 reach {1, 3} after one iteration.
        /// After MaxT iterations the method returns at once, before the shift is added back or the
        /// values sorted.
        /// </summary>
        public static void BSTQ(double[] MainCross, double[] HypoCross, double[,] Matrix, double Eps, int MaxT)
        {
            // HypoCross[1] lies past the last row; zeroing it stops the scan for a negligible
            // off-diagonal at index 1.
            HypoCross[1] = 0.0;
            double u = 0.0;
            double d = 0;
            for (int n = 0; n <=1  ; n++)
            {
                int T = 0;
                // d is the running tolerance, the largest Eps·(|diag| + |off-diag|) seen so far,
                // so it never shrinks from one row to the next.
                var Tmp = Eps * (Math.Abs(MainCross[n]) + Math.Abs(HypoCross[n]));
                if (Tmp > d)
                    d = Tmp;
                int j=n;
                while (j <= 1 && Math.Abs(HypoCross[j]) > d)
                    j++;
                if (j != n)
                {
                    do
                    {
                        if (T == MaxT)
                            return;
                        T++;
                        //使用位移QR算法
                        double t = MainCross[n];
                        // Shift from the leading block: MainCross[n] becomes b/(f ± √(f² + 1)),
                        // with the sign following f so the denominator never cancels. For diag {2,
                        // 2} and b = 1, f = 0, MainCross[0] becomes 1 and the shift is 1.
                        double f = (MainCross[n + 1] - t) / (2.0 * HypoCross[n]);
                        double r = Math.Sqrt(f * f + 1);
                        if (f >= 0)
                        {
                            MainCross[n] = HypoCross[n] / (f + r);
                        }
                        else
                        {
                            MainCross[n] = HypoCross[n] / (f - r);
                        }
                        double shift = t - MainCross[n];
                        for (int k = n + 1; k <= 1; k++)
                        {
                            MainCross[k] -= shift;
                        }
                        // u collects the total shift so it can be added back once each row
                        // converges.
                        u += shift;
                        f = MainCross[j];
                        double c = 1;
                        double s = 0.0;
                        // Rotations sweep from j − 1 down to n. The branch divides by whichever of
                        // |f| and |HypoCross[k]| is larger, so the ratio c is at most 1 in size
                        // before √(c² + 1).
                        for (int k = j - 1; k >= n; k--)
                        {
                            double g = c * HypoCross[k];
                            t = c * f;
                            if (Math.Abs(f) >= Math.Abs(HypoCross[k]))
                            {
                                c = HypoCross[k] / f;
                                r = Math.Sqrt(c * c + 1);
                                HypoCross[k + 1] = s * f * r;
                                s = c / r;
                                c = 1 / r;
                            }
                            else
                            {
                                c = f / HypoCross[k];
                                r = Math.Sqrt(c * c + 1);
                                HypoCross[k + 1] = s * HypoCross[k] * r;
                                s = 1 / r;
                                c /= r;
                            }
                            f = c * MainCross[k] - s * g;
                            MainCross[k + 1] = t + s * (c * g + s * MainCross[k]);
                            for (int i = 0; i <= 1; i++)
                            {
                                // Applies the same rotation to rows k and k+1 of Matrix, one
                                // column i at a time.
                                t = Matrix[k + 1, i];
                                Matrix[k + 1, i] = s * Matrix[k, i] + c * t;
                                Matrix[k, i] = c * Matrix[k, i] - s * t;
                            }
                        }
                        HypoCross[n] = s * f;
                        MainCross[n] = c * f;
                    } while (Math.Abs(HypoCross[n]) > d);
                }
                // Adds the removed shift back; in the {2, 2} example MainCross[0] goes from 0 to 1
                // and, on the next n, MainCross[1] from 2 to 3.
                MainCross[n] += u;
            }
            // Selection sort into ascending order; swapping whole rows of Matrix keeps each row
            // with its value. With ties the later index is taken because the test uses <=.
            for (int n = 0; n <= 1; n++)
            {
                int j = n;
                double t = MainCross[n];
                if ((n + 1) <= 1)
                {
                    for (int i = n + 1; i <= 1; i++)
                    {
                        if (MainCross[i] <= t)
                        {
                            j = i;
                            t = MainCross[i];
                        }
                    }
                }
                if (j != n)
                {
                    MainCross[j] = MainCross[n];
                    MainCross[n] = t;
                    for (int i = 0; i <= 1; i++)
                    {
                        t = Matrix[n, i];
                        Matrix[n, i] = Matrix[j, i];
                        Matrix[j, i] = t;
                    }
                }
            }
        }
        #endregion
        #region FreqDCT
        /// <summary>
        /// Inverse of FreqDCT, in place on F: each row per channel goes through IDCT, then every
        /// value column. The first lHeight rows and first lWidth·3 values of each row are then
        /// copied into f packed at stride lWidth·3, dropping the padding. For lWidth = 5, FWidth =
        /// 8, so values 15..23 of each padded row are skipped.
        /// </summary>
        public static void IFreqDCT(double[] f, double[] F, long lWidth, long lHeight)
        {
            long FWidth = 1, FHeight = 1, x, y;
            int r1 = 0, r2 = 0;
            while (FWidth < lWidth)
            {
                FWidth *= 2;
                r1++;
            }
            while (FHeight < lHeight)
            {
                FHeight *= 2;
                r2++;
            }
            // w is the unpadded row stride of the output f.
            long w = lWidth * 3;
            double[] TW = new double[FWidth], FW = new double[FWidth];
            for (y = 0; y < FHeight; y++)
            {
                for (int k1 = 0; k1 < 3; k1++)
                {
                    for (x = 0; x < FWidth; x++)
                        TW[x] = F[y * FWidth * 3 + x * 3 + k1];
                    IDCT(TW, FW, r1);
                    for (x = 0; x < FWidth; x++)
                        F[y * FWidth * 3 + x * 3 + k1] = FW[x];
                }
            }

            double[] TH = new double[FHeight], FH = new double[FHeight];
            for (x = 0; x < FWidth * 3; x++)
            {
                for (y = 0; y < FHeight; y++)
                    TH[y] = F[y * FWidth * 3 + x];
                IDCT(TH, FH, r2);
                for (y = 0; y < FHeight; y++)
                    F[y * FWidth * 3 + x] = FH[y];
            }
            for (y = 0; y < FHeight; y++)
            {
                for (x = 0; x < FWidth * 3; x++)
                {
                    if (y < lHeight && x < w)
                        f[y * w + x] = F[y * FWidth * 3 + x];
                }
            }

        }
        #endregion
        #region FreqWalsh-Hadamard
        /// <summary>
        /// 2-D Walsh–Hadamard transform over the same padded three-channel layout as FreqDCT: the
        /// columns of f are transformed in place with WALSH, then each row per channel is written
        /// to F. In the first pass y indexes value columns and x the row positions.
        /// </summary>
        public static void FreqWALSH(double[] f, double[] F, int lWidth, int lHeight)
        {
            int FWidth = 1, FHeight = 1, x, y;
            int r1 = 0, r2 = 0;
            while (FWidth < lWidth)
            {
                FWidth *= 2;
                r1++;
            }
            while (FHeight < lHeight)
            {
                FHeight *= 2;
                r2++;
            }
            double[] TH = new double[FHeight], FH = new double[FHeight];//准备进行列变换的容器

            //变换列
            for (y = 0; y < FWidth * 3; y++)
            {
                for (x = 0; x < FHeight; x++)
                {
                    TH[x] = f[x * FWidth * 3 + y];
                }
                WALSH(TH, FH, r2);
                for (x = 0; x < FHeight; x++)
                    f[x * FWidth * 3 + y] = FH[x];

            }
            //变换行

            double[] TW = new double[FWidth], FW = new double[FWidth];
            for (y = 0; y < FHeight; y++)
            {
                for (int k = 0; k < 3; k++)
                {
                    for (x = 0; x < FWidth; x++)
                    {
                        TW[x] = f[y * FWidth * 3 + x * 3 + k];
                    }
                    WALSH(TW, FW, r1);
                    for (x = 0; x < FWidth; x++)
                    {

                        F[y * FWidth * 3 + x * 3 + k] = FW[x];
                    }
                }
            }

        }
        /// <summary>
        /// Fast Walsh–Hadamard transform of 2^r values. It has the same stage structure as the FFT,
        /// but each butterfly is a plain sum and difference with no twiddle; a bit-reversed reorder
        /// and division by N follow. For r = 1, {a, b} gives {(a + b)/2, (a − b)/2}.
        /// </summary>
        public static void WALSH(double[] f, double[] F, int r)
        {
            int i, j, p;
            long count = 1 << r;
            double[] TD = new double[count];
            double[] TD1 = new double[count];
            double[] TD2 = new double[count];

            //初始化为原信号
            for (i = 0; i < count; i++)
                TD1[i] = f[i];

            for (int k = 0; k < r; k++)
            {
                for (j = 0; j < (1 << k); j++)
                {
                    for (i = 0; i < (1 << (r - k - 1)); i++)
                    {
                        p = j * (1 << (r - k));
                        TD2[i + p] = TD1[i + p] + TD1[i + p + (1 << (r - k - 1))];
                        TD2[i + p + (1 << (r - k - 1))] = TD1[i + p] - TD1[i + p + (1 << (r - k - 1))];
                    }
                }
                // Reference swap as in the FFT; TD1 ends up holding the last stage.
                TD = TD1;
                TD1 = TD2;
                TD2 = TD;
            }
            for (j = 0; j < count; j++)
            {
                p = 0;
                for (i = 0; i < r; i++)
                {
                    if ((j & (1 << i)) != 0)
                    {
                        p += 1 << (r - i - 1);
                    }
                }
                F[j] = TD1[p] / count;//使用算术平均值
            }
        }
        /// <summary>
        /// Applying the unscaled transform twice multiplies by N, so the forward WALSH, which
        /// divides by N, times N undoes it: {(a+b)/2, (a−b)/2} becomes {a/2, b/2}, then {a, b}.
        /// </summary>
        public static void IWALSH(double[] F, double[] f, int r)//快速沃尔什哈达玛逆变换
        {
            int i;
            long count;
            count = 1 << r;
            WALSH(F, f, r);
            for (i = 0; i < count; i++)
            {
                f[i] *= count;
            }
        }
        /// <summary>
        /// Inverse of FreqWALSH with the same structure as IFreqDCT: rows per channel, then value
        /// columns, through IWALSH in place on F; the unpadded region is then copied into f at
        /// stride lWidth·3.
        /// </summary>
        public static void IFreqWALSH(double[] f, double[] F, long lWidth, long lHeight)
        {
            long FWidth = 1, FHeight = 1, x, y;
            int r1 = 0, r2 = 0;
            while (FWidth < lWidth)
            {
                FWidth *= 2;
                r1++;
            }
            while (FHeight < lHeight)
            {
                FHeight *= 2;
                r2++;
            }
            long w = lWidth * 3;
            double[] TW = new double[FWidth], FW = new double[FWidth];
            for (y = 0; y < FHeight; y++)
            {
                for (int k1 = 0; k1 < 3; k1++)
                {
                    for (x = 0; x < FWidth; x++)
                        TW[x] = F[y * FWidth * 3 + x * 3 + k1];
                    IWALSH(TW, FW, r1);
                    for (x = 0; x < FWidth; x++)
                        F[y * FWidth * 3 + x * 3 + k1] = FW[x];
                }
            }

            double[] TH = new double[FHeight], FH = new double[FHeight];
            for (x = 0; x < FWidth * 3; x++)
            {
                for (y = 0; y < FHeight; y++)
                    TH[y] = F[y * FWidth * 3 + x];
                IWALSH(TH, FH, r2);
                for (y = 0; y < FHeight; y++)
                    F[y * FWidth * 3 + x] = FH[y];
            }
            for (y = 0; y < FHeight; y++)
            {
                for (x = 0; x < FWidth * 3; x++)
                {
                    if (y < lHeight && x < w)
                        f[y * w + x] = F[y * FWidth * 3 + x];
                }
            }

        }
        #endregion
        #endregion
    }
}
