/*
 * Smooths the image horizontally with a Hamming-windowed sinc kernel of WinSize + 1 taps. Execute
 * halves CutoffFrequency before passing it on, so the default 0.5 becomes fc 0.25. ConvolveFrames
 * reads from a clone and accumulates into the given bitmap, which Execute returns changed in
 * place.
 */
using System;
using System.Drawing;
using LowLevelGraphics.Histograms;
using UPixel = LowLevelGraphics.Pixel;
using LowLevelGraphics.Extensions;
using LowLevelGraphics.Filter.Frequency;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// This lowpass aims at the greatest possible reduction in frequency-domain ripple,....for a given window width.
    /// Hence, this may be one of the best lowpass filter. Source Doc
    /// </summary>
    public class WindowedSinc : BaseImageFilter
    {
        #region members
        protected int m_nWinSize = 24;
        protected double m_CutoffFrequency = 0.5;
        protected bool m_bShowFilter = false;
        #endregion
        #region ctor
        public WindowedSinc() { }
        internal WindowedSinc(WindowedSinc _windowedSinc)
        {
            m_nWinSize = _windowedSinc.m_nWinSize;
            m_CutoffFrequency = _windowedSinc.m_CutoffFrequency;
            m_bShowFilter = _windowedSinc.m_bShowFilter;
        }
        #endregion
        #region properties
        public int WinSize
        {
            get { return m_nWinSize; }
            set { m_nWinSize = value; }
        }
        public double CutoffFrequency
        {
            get { return m_CutoffFrequency; }
            set { m_CutoffFrequency = value; }
        }
        #endregion








        #region methods

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            ConvolveFrames(_bitmap, m_nWinSize, 0.5 * m_CutoffFrequency);
            return _bitmap;
        }
        protected void ConvolveFrames(UnsafeBitmap _bitmap, int winSize, double fc)
        {
            UnsafeBitmap img;
            img = (UnsafeBitmap)_bitmap.Clone();

            int height = _bitmap.Height;
            int width = _bitmap.Width;
            double pi = Math.PI;
            double[] weights = new double[winSize + 1];
            double sumWeights = 0;
            for (int i = 0; i <= winSize; i++)
            {
                // Integer division picks the center tap, 12 for the default 24. There the sinc
                // limit 2·π·fc is used, π/2 for fc 0.25, which avoids a division by zero.
                if (i == winSize / 2)
                {
                    weights[i] = 2 * pi * fc;
                }
                else
                {
                    weights[i] = Math.Sin(2 * pi * fc * (i - winSize / 2)) / (i - winSize / 2);
                }
                // The Hamming factor is 1 at the center and 0.08 at both ends; tap 13 of 24 keeps
                // about 0.984 of its sinc value 1.
                weights[i] = weights[i] * (0.54 - 0.46 * Math.Cos(2 * pi * i / winSize));
                sumWeights += weights[i];
            }
            Color pixel = Color.Transparent;
            int x = 0;
            int y = 0;
            int c = 0;
            for (int i = 0; i <= winSize; i++)
            {
                for (x = 0; x < width; x++)
                {
                    // Only x is shifted, and indices past an edge are clamped, so border pixels
                    // are repeated.
                    int xs = Math.Min(Math.Max(x + i - winSize / 2, 0), width - 1);
                    for (y = 0; y < height; y++)
                    {
                        pixel = img.GetPixel(x, y);
                        for (c = 0; c < 3; c++)
                        {
                            if (i == 0)
                            {
                                // The first tap clears the channel before adding, and later taps
                                // add to it. Each tap's share is rounded and added in byte
                                // arithmetic, so the total wraps modulo 256.
                                _bitmap[x, y, c] = ((byte)0);
                            }
                            double tmpPixelValue = (img[xs, y, c] & 0xff) * weights[i] / sumWeights;
                            byte convBits = (byte)(int)Math.Round(tmpPixelValue);
                            _bitmap[x, y, c] = (byte)(_bitmap[x, y, c] + convBits);
                        }
                    }
                }
            }
        }


        #endregion
        #region ICloneable Members

        public override object Clone()
        {
            return new WindowedSinc(this);
        }
        /// <summary>
        /// Returns the IEEE 754 bit pattern of the float unchanged, so 1.0f gives 0x3F800000;
        /// BinaryIntToFloat does the reverse.
        /// </summary>
        public unsafe uint FloatToBinaryInt(float value)
        {
            uint ret = *(uint*)(&value);
            return ret;
        }
        public unsafe float BinaryIntToFloat(uint value)
        {
            float ret = *(float*)(&value);
            return ret;
        }
        #endregion
    }
}
