using System;
using System.Collections.Generic;
using System.Drawing;

namespace LowLevelGraphics
{
    /// <summary>
    /// Colour arithmetic used by the filters, the colour spaces and the definitions.
    /// </summary>
    public static class ColorFunctions
    {
        #region Gray, luminance, packing
        /// <summary>
        /// Luminance 0..255 (0.299 R + 0.587 G + 0.114 B).
        /// </summary>
        public static float GetLuminance(Color _color)
        {
            return 0.299f * _color.R + 0.587f * _color.G + 0.114f * _color.B;
        }

        /// <summary>
        /// Gray value 0..255: the luminance, rounded.
        /// </summary>
        public static int Gray(Color _color)
        {
            return (int)Math.Round(GetLuminance(_color));
        }

        /// <summary>
        /// Mean of the three channels.
        /// </summary>
        public static int CalculateGrayValueMean(int _nR, int _nG, int _nB)
        {
            return (_nR + _nG + _nB) / 3;
        }

        /// <summary>
        /// Packed 0xRRGGBB value (no alpha).
        /// </summary>
        public static int ToIntRGB(Color _color)
        {
            return ToIntRGB(_color.R, _color.G, _color.B);
        }

        public static int ToIntRGB(byte _r, byte _g, byte _b)
        {
            return (_r << 16) | (_g << 8) | _b;
        }

        public static int RGBChannelSum(Color _color)
        {
            return _color.R + _color.G + _color.B;
        }

        public static int MinChannel(Color _color)
        {
            return Math.Min(_color.R, Math.Min(_color.G, _color.B));
        }

        public static int MaxChannel(Color _color)
        {
            return Math.Max(_color.R, Math.Max(_color.G, _color.B));
        }

        /// <summary>
        /// Saturation as Photoshop's blend modes define it: max channel - min channel, 0..1.
        /// </summary>
        public static double PhotoshopSaturation(Color _color)
        {
            return (MaxChannel(_color) - MinChannel(_color)) / 255.0;
        }

        /// <summary>
        /// Illuminant invariant of the log chromaticities, projected on the given angle (radians):
        /// cos(a) * ln(R/G) + sin(a) * ln(B/G); channels count at least 1.
        /// </summary>
        public static double GetColorConstancy2(Color _color, double _dAngle)
        {
            double dR = Math.Max(1, (int)_color.R);
            double dG = Math.Max(1, (int)_color.G);
            double dB = Math.Max(1, (int)_color.B);
            return Math.Cos(_dAngle) * Math.Log(dR / dG) + Math.Sin(_dAngle) * Math.Log(dB / dG);
        }
        #endregion

        #region Distances and tolerances
        public static int DistanceSquared(Color _color1, Color _color2)
        {
            int nR = _color1.R - _color2.R;
            int nG = _color1.G - _color2.G;
            int nB = _color1.B - _color2.B;
            return nR * nR + nG * nG + nB * nB;
        }

        /// <summary>
        /// Euclidean RGB distance, truncated to int.
        /// </summary>
        public static int Distance(Color _color1, Color _color2)
        {
            return (int)Math.Sqrt(DistanceSquared(_color1, _color2));
        }

        /// <summary>
        /// Euclidean RGB distance.
        /// </summary>
        public static double Distance2(Color _color1, Color _color2)
        {
            return Math.Sqrt(DistanceSquared(_color1, _color2));
        }

        /// <summary>
        /// Distance from black to white.
        /// </summary>
        public static double MaxDistance()
        {
            return Math.Sqrt(3 * 255 * 255);
        }

        /// <summary>
        /// True if every channel differs by at most its tolerance.
        /// </summary>
        public static bool IsInColorTolerance(Color _color1, Color _color2, int _nR, int _nG, int _nB)
        {
            return Math.Abs(_color1.R - _color2.R) <= _nR
                && Math.Abs(_color1.G - _color2.G) <= _nG
                && Math.Abs(_color1.B - _color2.B) <= _nB;
        }

        public static bool IsInLuminanceTolerance(Color _color1, Color _color2, float _fTolerance)
        {
            return Math.Abs(GetLuminance(_color1) - GetLuminance(_color2)) <= _fTolerance;
        }

        /// <summary>
        /// True if each channel lies between the lower and the upper value (both included).
        /// </summary>
        public static bool IsInRangeInclusive(Color _color, int _nR1, int _nG1, int _nB1, int _nR2, int _nG2, int _nB2)
        {
            return _color.R >= _nR1 && _color.R <= _nR2
                && _color.G >= _nG1 && _color.G <= _nG2
                && _color.B >= _nB1 && _color.B <= _nB2;
        }

        /// <summary>
        /// True if each channel lies at or above the lower and below the upper value.
        /// </summary>
        public static bool IsInRange(Color _color, int _nR1, int _nG1, int _nB1, int _nR2, int _nG2, int _nB2)
        {
            return _color.R >= _nR1 && _color.R < _nR2
                && _color.G >= _nG1 && _color.G < _nG2
                && _color.B >= _nB1 && _color.B < _nB2;
        }

        /// <summary>
        /// True if _color is (within _fTolerance) the same multiple of _colorGray in every channel,
        /// e.g. any gray for _colorGray = white.
        /// </summary>
        public static bool IsMultipleOfGray(Color _colorGray, Color _color, float _fTolerance)
        {
            if (_colorGray.R == 0 || _colorGray.G == 0 || _colorGray.B == 0) return false;
            float fR = (float)_color.R / _colorGray.R;
            float fG = (float)_color.G / _colorGray.G;
            float fB = (float)_color.B / _colorGray.B;
            return Math.Abs(fR - fG) <= _fTolerance && Math.Abs(fG - fB) <= _fTolerance && Math.Abs(fR - fB) <= _fTolerance;
        }

        /// <summary>
        /// True if both colours have the same ratios R:G:B.
        /// </summary>
        public static bool ChannelRatioEqual(Color _color1, Color _color2)
        {
            return _color1.R * _color2.G == _color2.R * _color1.G
                && _color1.G * _color2.B == _color2.G * _color1.B
                && _color1.R * _color2.B == _color2.R * _color1.B;
        }
        #endregion

        #region Channel letters
        /// <summary>
        /// Letters of the channels holding the maximum, in the order R, B, G ("R", "RG", "BG", "RBG"...).
        /// </summary>
        public static string RGBMaxLetters(Color _color)
        {
            int nMax = MaxChannel(_color);
            string sLetters = string.Empty;
            if (_color.R == nMax) sLetters += "R";
            if (_color.B == nMax) sLetters += "B";
            if (_color.G == nMax) sLetters += "G";
            return sLetters;
        }

        /// <summary>
        /// Packed 0xRRGGBB value that keeps only the channel(s) holding the maximum;
        /// -1 for a gray (all channels equal) if _bIgnoreGray is set.
        /// </summary>
        public static int RGBMax(Color _color, bool _bIgnoreGray)
        {
            if (_bIgnoreGray && _color.R == _color.G && _color.G == _color.B) return -1;
            int nMax = MaxChannel(_color);
            int nResult = 0;
            if (_color.R == nMax) nResult |= _color.R << 16;
            if (_color.G == nMax) nResult |= _color.G << 8;
            if (_color.B == nMax) nResult |= _color.B;
            return nResult;
        }

        /// <summary>
        /// Index of a channel letter: R = 0, G = 1, B = 2 (A = 3); -1 for any other letter.
        /// </summary>
        public static int GetChannel(char _cChannel)
        {
            return "RGBA".IndexOf(char.ToUpper(_cChannel));
        }

        private static byte ChannelByLetter(Color _color, char _cChannel)
        {
            switch (char.ToUpper(_cChannel))
            {
                case 'R': return _color.R;
                case 'G': return _color.G;
                case 'B': return _color.B;
                default: return _color.A;
            }
        }

        /// <summary>
        /// New colour whose R, G, B are the channels named by the letters of _sRGB, e.g. "bgr"
        /// swaps red and blue.
        /// </summary>
        public static Color ExchangeChannels(Color _color, string _sRGB)
        {
            return Color.FromArgb(_color.A, ChannelByLetter(_color, _sRGB[0]), ChannelByLetter(_color, _sRGB[1]), ChannelByLetter(_color, _sRGB[2]));
        }

        /// <summary>
        /// R takes B, G takes R, B takes G.
        /// </summary>
        public static Color RotateChannels(Color _color)
        {
            return Color.FromArgb(_color.A, _color.B, _color.R, _color.G);
        }

        /// <summary>
        /// The channel values sorted (ascending: R smallest, B largest), so G is the median.
        /// </summary>
        public static Color Sort(Color _color, bool _bAscending)
        {
            int[] aChannel = new int[] { _color.R, _color.G, _color.B };
            Array.Sort(aChannel);
            if (!_bAscending) Array.Reverse(aChannel);
            return Color.FromArgb(_color.A, aChannel[0], aChannel[1], aChannel[2]);
        }
        #endregion

        #region Per pixel colour functions
        public static Color MinChannelColor(Color _color)
        {
            int n = MinChannel(_color);
            return Color.FromArgb(_color.A, n, n, n);
        }

        public static Color MaxChannelColor(Color _color)
        {
            int n = MaxChannel(_color);
            return Color.FromArgb(_color.A, n, n, n);
        }

        public static Color MidChannelColor(Color _color)
        {
            int n = Sort(_color, true).G;
            return Color.FromArgb(_color.A, n, n, n);
        }

        public static Color ChannelAverageColor(Color _color)
        {
            int n = CalculateGrayValueMean(_color.R, _color.G, _color.B);
            return Color.FromArgb(_color.A, n, n, n);
        }

        public static Color ExtractRedColor(Color _color)
        {
            return Color.FromArgb(_color.A, _color.R, _color.R, _color.R);
        }

        public static Color ExtractGreenColor(Color _color)
        {
            return Color.FromArgb(_color.A, _color.G, _color.G, _color.G);
        }

        public static Color ExtractBlueColor(Color _color)
        {
            return Color.FromArgb(_color.A, _color.B, _color.B, _color.B);
        }

        public static Color MaxRed(Color _color)
        {
            return Color.FromArgb(_color.A, 255, _color.G, _color.B);
        }

        public static Color MaxGreen(Color _color)
        {
            return Color.FromArgb(_color.A, _color.R, 255, _color.B);
        }

        public static Color MaxBlue(Color _color)
        {
            return Color.FromArgb(_color.A, _color.R, _color.G, 255);
        }

        public static Color ZeroRed(Color _color)
        {
            return Color.FromArgb(_color.A, 0, _color.G, _color.B);
        }

        public static Color ZeroBlue(Color _color)
        {
            return Color.FromArgb(_color.A, _color.R, _color.G, 0);
        }

        /// <summary>
        /// Chromaticity: each channel * 255 / (R + G + B); black stays black.
        /// </summary>
        public static Color NormalizeToColor(Color _color)
        {
            int nSum = RGBChannelSum(_color);
            if (nSum == 0) return Color.FromArgb(_color.A, 0, 0, 0);
            return Color.FromArgb(_color.A, _color.R * 255 / nSum, _color.G * 255 / nSum, _color.B * 255 / nSum);
        }

        /// <summary>
        /// Rounds every channel to a multiple of _nStep (at most 255).
        /// </summary>
        public static Color ColorComponentRound(Color _color, MidpointRounding _midpointRounding, int _nStep)
        {
            return Color.FromArgb(_color.A,
                RoundChannel(_color.R, _midpointRounding, _nStep),
                RoundChannel(_color.G, _midpointRounding, _nStep),
                RoundChannel(_color.B, _midpointRounding, _nStep));
        }

        private static int RoundChannel(int _nValue, MidpointRounding _midpointRounding, int _nStep)
        {
            int nValue = (int)(Math.Round((double)_nValue / _nStep, _midpointRounding) * _nStep);
            return Math.Min(255, nValue);
        }

        /// <summary>
        /// A gray pixel (channel spread below _nEnhance) becomes black; a coloured one has its
        /// distance from its gray mean multiplied by (1 + _nFactor).
        /// </summary>
        public static Color EnhanceColor(Color _color, int _nEnhance, int _nFactor)
        {
            if (MaxChannel(_color) - MinChannel(_color) < _nEnhance) return Color.FromArgb(_color.A, 0, 0, 0);
            int nMean = CalculateGrayValueMean(_color.R, _color.G, _color.B);
            return Color.FromArgb(_color.A,
                Clamp(nMean + (_color.R - nMean) * (1 + _nFactor)),
                Clamp(nMean + (_color.G - nMean) * (1 + _nFactor)),
                Clamp(nMean + (_color.B - nMean) * (1 + _nFactor)));
        }

        /// <summary>
        /// The darker end of the colour's own scale: the colour minus its gray part (min channel).
        /// </summary>
        public static Color GetNearestLeftColor(Color _color)
        {
            int nMin = MinChannel(_color);
            return Color.FromArgb(_color.A, _color.R - nMin, _color.G - nMin, _color.B - nMin);
        }

        /// <summary>
        /// The brighter end of the colour's own scale: the colour scaled until its max channel is 255.
        /// </summary>
        public static Color GetNearestRightColor(Color _color)
        {
            int nMax = MaxChannel(_color);
            if (nMax == 0) return Color.FromArgb(_color.A, 255, 255, 255);
            return Color.FromArgb(_color.A, _color.R * 255 / nMax, _color.G * 255 / nMax, _color.B * 255 / nMax);
        }

        private static int Clamp(int _nValue)
        {
            return _nValue < 0 ? 0 : _nValue > 255 ? 255 : _nValue;
        }
        #endregion

        #region Colour sets and bitmaps
        /// <summary>
        /// Channel-wise mean (opaque); Color.Empty for no colours.
        /// </summary>
        public static Color AverageColor(IEnumerable<Color> _aColor)
        {
            long nR = 0, nG = 0, nB = 0, nCount = 0;
            foreach (Color color in _aColor)
            {
                nR += color.R;
                nG += color.G;
                nB += color.B;
                nCount++;
            }
            if (nCount == 0) return Color.Empty;
            return Color.FromArgb((int)(nR / nCount), (int)(nG / nCount), (int)(nB / nCount));
        }

        private static IEnumerable<Color> AllPixels(UnsafeBitmap _bitmap)
        {
            for (int y = 0; y < _bitmap.Height; y++)
            {
                for (int x = 0; x < _bitmap.Width; x++)
                {
                    yield return _bitmap.GetPixel(x, y);
                }
            }
        }

        /// <summary>
        /// Channel-wise mean of all pixels.
        /// </summary>
        public static Color GetMeanValue(UnsafeBitmap _bitmap)
        {
            return AverageColor(AllPixels(_bitmap));
        }

        /// <summary>
        /// Channel-wise mean of all pixels.
        /// </summary>
        public static Color GetAverageColor(UnsafeBitmap _bitmap)
        {
            return AverageColor(AllPixels(_bitmap));
        }

        /// <summary>
        /// The most frequent colour.
        /// </summary>
        public static Color GetDominantColor(UnsafeBitmap _bitmap)
        {
            Dictionary<int, int> aCount = new Dictionary<int, int>();
            int nBest = 0;
            Color colorBest = Color.Empty;
            foreach (Color color in AllPixels(_bitmap))
            {
                int nArgb = color.ToArgb();
                int nCount;
                aCount.TryGetValue(nArgb, out nCount);
                aCount[nArgb] = ++nCount;
                if (nCount > nBest)
                {
                    nBest = nCount;
                    colorBest = color;
                }
            }
            return colorBest;
        }

        /// <summary>
        /// Channel-wise standard deviation of all pixels (rounded, at most 255).
        /// </summary>
        public static Color GetDispersion(UnsafeBitmap _bitmap)
        {
            Color mean = GetMeanValue(_bitmap);
            double dR = 0, dG = 0, dB = 0;
            int nCount = 0;
            foreach (Color color in AllPixels(_bitmap))
            {
                dR += (color.R - mean.R) * (color.R - mean.R);
                dG += (color.G - mean.G) * (color.G - mean.G);
                dB += (color.B - mean.B) * (color.B - mean.B);
                nCount++;
            }
            if (nCount == 0) return Color.Empty;
            return Color.FromArgb(Clamp((int)Math.Round(Math.Sqrt(dR / nCount))),
                Clamp((int)Math.Round(Math.Sqrt(dG / nCount))),
                Clamp((int)Math.Round(Math.Sqrt(dB / nCount))));
        }

        /// <summary>
        /// The KnownColor of the given name (case ignored), e.g. "red" gives KnownColor.Red.
        /// </summary>
        public static KnownColor GetKnownColorByName(string _sName)
        {
            return (KnownColor)Enum.Parse(typeof(KnownColor), _sName.Trim(), true);
        }
        #endregion
    }
}
