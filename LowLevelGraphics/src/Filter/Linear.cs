using System;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Implements a linear tone-mapper.
    /// This type of operator applies a linear map for all channels.
    /// It computes f(x) = a*x + b, with 'a' and 'b' user-parameters.
    /// 
    /// <example>
    ///     <code lang="cs">
    ///            string[] files = Helper.LoadImages("data\\images\\memorial\\");
    ///
    ///            Operator toneMapper = new Linear();
    ///            toneMapper.SetParam("factor", "2.0");
    ///            toneMapper.SetParam("shift", "0.0");
    ///            
    ///            HDRFilter filter = new HDRFilter();
    ///            Helper.ProcessImages(filter, toneMapper, files, "data\\results\\linear.jpg");
    ///     </code>
    /// </example>
    /// </summary>
    public sealed class Linear : Operator
    {
        private double a = 1.0;
        private double b = 0.0;

        public double Factor
        {
            get { return a; }
            set
            {
                // Factor is clamped to [0.001, 1000], so a zero or negative gain is never stored.
                // A value of -2 becomes 0.001.
                a = Math.Min(Math.Max(value, 0.001), 1000.0);
            }
        }

        public double Shift
        {
            get { return b; }
            set
            {
                // Shift is clamped to [-1000, 1000].
                b = Math.Min(Math.Max(value, -1000.0), 1000.0);
            }
        }

        public Linear(double factor, double shift)
        {
            Factor = factor;
            Shift = shift;
        }
        public Linear()
		{
		}

        protected override void Run(float[][,] mapInput, int width, int height, ref float[][,] mapOutput)
        {
            // Each of the three channels is mapped on its own, and the result is clamped to [0,
            // 1]. With factor 2 and shift 0, any input above 0.5 saturates to 1.
            for (int i = 0; i < 3; i++)
            {
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                        mapOutput[i][x, y] = (float)Math.Min(Math.Max(mapInput[i][x, y] * a + b, 0.0), 1.0);
                }
            }
        }

        /// <summary>
        /// Unknown parameter names are ignored. Double.Parse throws on text that is not a number.
        /// </summary>
        protected override void SetParam(string param, string value)
        {
            switch(param)
            {
                case "factor":
                    Factor = Double.Parse(value);
                    break;
                    
                case "shift":
                    Shift = Double.Parse(value);
                    break;
            }
        }
    }
}
