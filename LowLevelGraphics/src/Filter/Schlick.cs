using System;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Implements the tone-mapper proposed by Schlick.
    /// Computes a function F(x), a linear rational non-linear function, with
    /// that is applied for all channels.
    /// Performance is very fast, and is based on a simple rational formula.
    /// 
    /// The Schlick operator supports two special modes, which can be enabled
    /// with 'uniform'. In uniform mode, The tone-mapping curve is realised
    /// in the Yuv colour-space, rather than the default RGB.
    /// 
    /// The operator's parameters are:
    ///  - "uniform" ; identifier determines the formula, see Schlick's paper "Quantization Techniques
    ///    for Visualization of High Dynamic Range Pictures" - Eurographics Rendering Workshop
    ///    1994. The parameter is a bool type (string value must be "true" or "false").
    ///  - "minvalue" ; the desired lower intensity range of final output, maps to 0 in ouput.
    ///  - "maxvalue" ; the desired higher intensity range of final output, maps to 255 in ouput.
    ///  - "weight" ; the weighting factor of the operator, this has no use when using the 'uniform'
    ///    setting and is ignored.
    /// 
    /// <example>
    ///     <code lang="cs">
    ///            string[] files = Helper.LoadImages("data\\images\\memorial\\");
    ///
    ///            Operator toneMapper = new Schlick();
    ///            toneMapper.SetParam("uniform", "false");
    ///            toneMapper.SetParam("minvalue", "10");
    ///            toneMapper.SetParam("maxvalue", "255");
    ///            toneMapper.SetParam("weight", "0.5");
    ///            
    ///            HDRFilter filter = new HDRFilter();
    ///            Helper.ProcessImages(filter, toneMapper, files, "data\\results\\schlick.jpg");
    ///     </code>
    /// </example>
    /// </summary>
    public sealed class Schlick : Operator
    {
        public const string NAME = "schlick";

        private const int MIN_VAL = 0;
        private const int MAX_VAL = 255;

        private bool uniform = false;
        private int minValue = 10;
        private int maxValue = 255;
        private double weight = 0.5;

        public bool Uniform
        {
            get { return uniform;}
            set
            {
                uniform = value;
            }
        }

        public int MinValue
        {
            get { return minValue; }
            set
            {
                // MinValue is clamped to [0, current MaxValue] and MaxValue to [current MinValue,
                // 255], so assignment order matters. Setting MinValue to 300 while MaxValue is 255
                // stores 255.
                minValue = Math.Min(Math.Max(value, MIN_VAL), maxValue);
            }
        }

        public int MaxValue
        {
            get { return maxValue; }
            set
            {
                maxValue = Math.Min(Math.Max(value, minValue), MAX_VAL);
            }
        }

        public double Weight
        {
            get { return weight; }
            set
            {
                weight = Math.Min(Math.Max(value, 0.0), 1.0);
            }
        }

        public Schlick(bool uniform, int minValue, int maxValue, double weight)
        {
            this.uniform = uniform;
            // The constructor bypasses the MinValue and MaxValue clamps, and only Weight is
            // clamped.
            this.minValue = minValue;
            this.maxValue = maxValue;
            Weight = weight;
        }

        public Schlick()
		{
		}

        protected override void Run(float[][,] mapInput, int width, int height, ref float[][,] mapOutput)
        {
            int x = 0;
            int y = 0;
            float value = 0;
            float max = float.MinValue;
            float min = float.MaxValue;

            for (y = 0; y < height; y++)
            {
                for (x = 0; x < width; x++)
                {
                    value = mapInput[0][x, y];

                    // The range comes from channel 0 only. Zeros are skipped for min, so if every
                    // value is 0, min stays float.MaxValue.
                    if (value < min && value != 0) min = value;
                    if (value > max) max = value;
                }
            }

            // For example, minValue 10, maxValue 255, max 100 and min 0.01 give t = 1000/2.55,
            // about 392.
            double t = ((double)minValue * max) / ((double)maxValue * min);
            double cx = 0;
            double cy = 0;

            float L = 0;

            if (this.uniform)
            {
                for (y = 0; y < height; y++)
                {
                    for (x = 0; x < width; x++)
                    {
                        // cx and cy are ratios to channel 2, so a zero in channel 2 gives infinity
                        // or NaN.
                        cx = (double)mapInput[1][x, y] / (double)mapInput[2][x, y];
                        cy = (double)mapInput[0][x, y] / (double)mapInput[2][x, y];
                        // This equals 0.299*ch2 + 0.587*ch1 + 0.114*ch0, a luminance with channel
                        // 2 as red.
                        value = (float)(mapInput[2][x, y] * (0.299 + 0.587 * cx + 0.114 * cy));
                        // L = t*v/((t-1)*v + max) maps 0 to 0 and max to 1.
                        L = (float)((t * value) / (t * value - value + max));

                        // Dividing by the same factor recovers channel 2. The other two channels
                        // keep their ratios to it, and all three are clamped to [0, 1].
                        mapOutput[2][x, y] = (float)Math.Min(Math.Max(L / (0.299 + 0.587 * cx + 0.114 * cy), 0.0), 1.0);
                        mapOutput[1][x, y] = (float)Math.Min(Math.Max(cx * mapOutput[2][x, y], 0.0), 1.0);
                        mapOutput[0][x, y] = (float)Math.Min(Math.Max(cy * mapOutput[2][x, y], 0.0), 1.0);
                    }
                }
            }
            else
            {
                // This is the geometric mean of the non-zero min and max. With weight 0, w equals
                // t.
                double gmean = Math.Sqrt((double)(min * max));
                double w = 0;

                for (y = 0; y < height; y++)
                {
                    for (x = 0; x < width; x++)
                    {
                        cx = (double)mapInput[1][x, y] / (double)mapInput[2][x, y];
                        cy = (double)mapInput[0][x, y] / (double)mapInput[2][x, y];
                        value = (float)(mapInput[2][x, y] * (0.299 + 0.587 * cx + 0.114 * cy));
                        w = t * (1 - this.weight + this.weight * (value / gmean));
                        L = (float)((w * value) / (w * value - value + max));

                        mapOutput[2][x, y] = (float)Math.Min(Math.Max(L / (0.299 + 0.587 * cx + 0.114 * cy), 0.0), 1.0);
                        mapOutput[1][x, y] = (float)Math.Min(Math.Max(cx * mapOutput[2][x, y], 0.0), 1.0);
                        mapOutput[0][x, y] = (float)Math.Min(Math.Max(cy * mapOutput[2][x, y], 0.0), 1.0);
                    }
                }
            }
        }

        protected override void SetParam(string param, string value)
        {
            switch(param)
            {
                case "uniform":
                    Uniform = Boolean.Parse(value);
                    break;

                case "minvalue":
                    MinValue = int.Parse(value);
                    break;

                case "maxvalue":
                    MaxValue = int.Parse(value);
                    break;

                case "weight":
                    // This assigns the field directly, so the [0, 1] clamp of Weight does not
                    // apply here.
                    weight = Double.Parse(value);
                    break;
            }
        }

        /// <summary>
        /// Applies the same curve in place to channel 1, taking the range from channel 0.
        /// </summary>
        private void Tonemap(float[][,] map)
        {
            int width = map[0].GetLength(0);
            int height = map[0].GetLength(1);
            int x = 0;
            int y = 0;
            float value = 0;
            float max = float.MinValue;
            float min = float.MaxValue;

            for (y = 0; y < height; y++)
            {
                for (x = 0; x < width; x++)
                {
                    value = map[0][x, y];

                    if (value < min && value != 0) min = value;
                    if (value > max) max = value;
                }
            }

            double t = ((double)minValue * max) / ((double)maxValue * min);

            if (uniform)
            {
                for (y = 0; y < height; y++)
                {
                    for (x = 0; x < width; x++)
                    {
                        value = map[1][x, y];
                        map[1][x, y] = (float)((t * value) / (t * value - value + max));
                    }
                }
            }
            else
            {
                double gmean = Math.Sqrt((double)(min * max));
                double w = 0;
                for (y = 0; y < height; y++)
                {
                    for (x = 0; x < width; x++)
                    {
                        value = map[1][x, y];
                        w = t * (1 - weight + weight * (value / gmean));
                        map[1][x, y] = (float)((w * value) / (w * value - value + max));
                    }
                }
            }
        }
    }
}
