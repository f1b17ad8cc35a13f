/*
 * Converts an RGB float image to Yxy in the output planes, finds the maximum and mean of the Y
 * plane, and passes them to Tonemap. It then converts the planes back to RGB in place and
 * optionally applies a piecewise gamma curve. Run writes into mapOutput throughout, so the output
 * planes must already be allocated at the input's size, as Operator.Run does. Exposure and gamma
 * arrive from the constructor or SetParam through the properties.
 */
using System;
using System.Drawing.Imaging;

namespace LowLevelGraphics.Filter
{
    public sealed class Drago : Operator
    {
        #region Private Members
        /// <summary>
        /// Exposure is unbounded. Run turns it into the scale factor 2^exposure, so 0 gives 1 and 1
        /// gives 2.
        /// </summary>
        double m_dExposure = 0.0;
        double m_dGamma = 1.0;
        const float m_fBIAS = 0.85f;
        #endregion Private Members

        #region Properties
        public double Exposure
        {
            get { return m_dExposure; }
            set { m_dExposure = value; }
        }

        /// <summary>
        /// Clamped to [0.2, 5.0]; a value of exactly 1.0 makes Run skip gamma correction.
        /// </summary>
        public double Gamma
        {
            get { return m_dGamma; }
            set { m_dGamma = Math.Min(Math.Max(value, 0.2), 5.0); }
        }
        #endregion

        #region Constructors
        public Drago()
        {
        }

        public Drago(double _dExposure, double _dGamma)
        {
            Exposure = _dExposure;
            Gamma = _dGamma;
        }
        #endregion

        #region Methods
        protected override void Run(float[][,] mapInput, int width, int height, ref float[][,] mapOutput)
        {
            float fScale = (float)Math.Pow(2.0, m_dExposure);
            
            // Planes 2, 1 and 0 of mapOutput receive Y, x and y; the input map is only read.
            ConvertRGBToYxy(mapInput, ref mapOutput);

            float maxLum = 0f;
            float avgLum = 0f;

            // maxLum and avgLum come from the scan of channel 2 in LuminanceFromYxy.
            LuminanceFromYxy(mapOutput, ref maxLum, ref avgLum);
            Tonemap(mapOutput, maxLum, avgLum, fScale);
            // Reverses the conversion in place, so any later step sees RGB again in planes 2, 1
            // and 0.
            ConvertYxyToRGB(mapOutput);

            if (m_dGamma != 1.0)
                CorrectGamma(mapOutput, m_dGamma);
        }

        /// <summary>
        /// Keys "exposure" and "gamma" match case-sensitively. Other keys are ignored, and
        /// unparsable numbers throw.
        /// </summary>
        protected override void SetParam(string param, string value)
        {
            switch (param)
            {
                case "exposure":
                    Exposure = double.Parse(value);
                    break;
                case "gamma":
                    Gamma = double.Parse(value);
                    break;
            }
        }

        private void ConvertRGBToYxy(float[][,] _aMapInput, ref float[][,] _aMapOutput)
        {
            // Dimensions come from the input's plane 0, so the output planes must be at least that
            // large.
            int width = _aMapInput[0].GetLength(0);
            int height = _aMapInput[0].GetLength(1);

            int x = 0;
            int y = 0;

            ColorSpaceConverter colorSpaceConverter = new ColorSpaceConverter();

            double R = 0;
            double G = 0;
            double B = 0;

            double X = 0;
            double Y = 0;
            double Z = 0;

            double Y_ = 0;
            double x_ = 0;
            double y_ = 0;

            y = 0;
            while (y < height)
            {
                x = 0;
                while (x < width)
                {
                    R = _aMapInput[2][x, y];
                    G = _aMapInput[1][x, y];
                    B = _aMapInput[0][x, y];
                    
                    // Both conversions write through the shared ref locals. Each call overwrites
                    // all three outputs, so no value carries over from one pixel to the next.
                    colorSpaceConverter.RGBToXYZ(R, G, B, ref X, ref Y, ref Z);
                    colorSpaceConverter.XYZToYxy(X, Y, Z, ref Y_, ref x_, ref y_);
                    
                    _aMapOutput[2][x, y] = (float)Y_;
                    _aMapOutput[1][x, y] = (float)x_;
                    _aMapOutput[0][x, y] = (float)y_;

                    x++;
                }

                y++;
            }
        }

        /// <summary>
        /// Returns the maximum and mean of channel 2. Starting from float.MinValue lets negative
        /// values still set the maximum.
        /// </summary>
        private void LuminanceFromYxy(float[][,] map, ref float maxLum, ref float avgLum)
        {
            int width = map[0].GetLength(0);
            int height = map[0].GetLength(1);

            int x = 0;
            int y = 0;
            float lum = 0.0f;
            double avgLumSum = 0.0;
            maxLum = float.MinValue;

            for (y = 0; y < height; y++)
                for (x = 0; x < width; x++)
                {
                    lum = map[2][x, y];
                    if (lum > maxLum)
                        maxLum = lum;
                    avgLumSum += lum;
                }

            // The sum is kept in double so that many float values can be added without losing
            // precision before the division.
            avgLum = (float)(avgLumSum / (width * height));
        }

        private void Tonemap(float[][,] _aMap, float _fMaxLum, float _fAvgLum, float _fExposure)
        {
            int iWidth = _aMap[0].GetLength(0);
            int iHeight = _aMap[0].GetLength(1);

            int x = 0;
            int y = 0;

            double dImageDependentBias = Math.Log(0.5);

            y = 0;
            while (y < iHeight)
            {
                x = 0;
                while (x < iWidth)
                {
                    x++;
                }

                y++;
            }
        }

        double GetBias(double b, double x)
        {
            return Math.Pow(x, b);
        }

        double PadeLog(double x)
        {
            if (x < 1)
                return x * (x + 6.0) / (x * 4.0 + 6.0);
            else if (x < 2)
                return x * (x * 0.7662 + 6.0) / (x * 3.7658 + 5.9897);
            else
                return Math.Log(x + 1.0);
        }

        private void CorrectGamma(float[][,] map, double gamma)
        {
            int width = map[0].GetLength(0);
            int height = map[0].GetLength(1);

            int x = 0;
            int y = 0;
            float value = 0;

            float a = 4.5f;
            float b = 0.018f;
            // Evaluates as (0.45 / gamma) × 2.0, that is 0.9 / gamma; gamma 2 gives an exponent of
            // 0.45.
            float gammaDiv = (float)(0.45 / gamma * 2.0);

            // Between 1.9 and 2.1 the defaults a = 4.5 and b = 0.018 stay. Above that range, b
            // shrinks and a grows by the factor (gamma − 2) × 7.5, so gamma 3 gives b = 0.0024 and
            // a = 33.75.
            if (gamma >= 2.1f)
            {
                b = (float)(0.018 / ((gamma - 2.0) * 7.5));
                a = (float)(4.5 * ((gamma - 2.0) * 7.5));
            }
            else if (gamma <= 1.9f)
            {
                // Below 1.9 the factor runs the other way: gamma 1.5 gives (0.5 × 7.5) = 3.75, so
                // b = 0.0675 and a = 1.2.
                b = (float)(0.018 * ((2.0 - gamma) * 7.5));
                a = (float)(4.5 / ((2.0 - gamma) * 7.5));
            }

            for (int channel = 0; channel < 3; channel++)
            {
                y = 0;

                while (y < height)
                {
                    x = 0;
                    while (x < width)
                    {
                        value = map[channel][x, y];

                        // Values at or below b take the linear segment and the rest take the power
                        // curve. For example, 0.5 at gamma 2 becomes 1.099 × 0.5^0.45 − 0.099 ≈
                        // 0.706.
                        if (value <= b)
                            value *= a;
                        else
                            value = (float)(1.099 * Math.Pow(value, gammaDiv) - 0.099);

                        // Clamping to [0, 1] also sends any negative value, scaled linearly above,
                        // to 0.
                        map[channel][x, y] = Math.Min(Math.Max(value, 0), 1);
                        x++;
                    }

                    y++;
                }
            }
        }

        private void ConvertYxyToRGB(float[][,] map)
        {
            int width = map[0].GetLength(0);
            int height = map[0].GetLength(1);

            int x = 0;
            int y = 0;

            ColorSpaceConverter colorSpaceConverter = new ColorSpaceConverter();

            double R = 0;
            double G = 0;
            double B = 0;

            double X = 0;
            double Y = 0;
            double Z = 0;

            double Y_ = 0;
            double x_ = 0;
            double y_ = 0;

            for (y = 0; y < height; y++)
                for (x = 0; x < width; x++)
                {
                    // Reads the layout written by ConvertRGBToYxy: plane 2 holds Y, plane 1 holds
                    // x and plane 0 holds y.
                    Y_ = map[2][x, y];
                    x_ = map[1][x, y];
                    y_ = map[0][x, y];

                    colorSpaceConverter.YxyToXYZ(Y_, x_, y_, ref X, ref Y, ref Z);
                    colorSpaceConverter.XYZToRGB(X, Y, Z, ref R, ref G, ref B);

                    map[2][x, y] = (float)R;
                    map[1][x, y] = (float)G;
                    map[0][x, y] = (float)B;
                }
        }
        #endregion
    }
}
