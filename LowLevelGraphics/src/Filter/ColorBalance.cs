namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Intensifies the colors of an image by percantage values.
    /// </summary>
    /// <remarks>
    /// Intensifies the colors of an image by percantage values.
    /// Therefore you can pass a value between -100 and +100
    /// which will be used as the percentage value to enhance the color
    /// brigtness.
    /// </remarks>
    public class ColorBalance : BaseImageFilter
    {
        protected double m_dValue = 0d;

        public ColorBalance() : this(10)
        {
        }

        public ColorBalance(int _nValue)
        {
            m_dValue = _nValue;
        }

        internal ColorBalance(ColorBalance _colorBalance)
        {
            m_dValue = _colorBalance.m_dValue;
        }

        /// <summary>
        /// Sets or gets the intensity value (-100 to +100).
        /// </summary>
        public double Intensity
        {
            get { return m_dValue; }
            set { m_dValue = value; }
        }

        /// <summary>
        /// Executes the filter on the given image.
        /// </summary>
        /// <param name="_bitmap">The bitmap to filter.</param>
        /// <returns>The filtered bitmap</returns>
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap UnsafeInputImage = _bitmap;

            // All three channels use the same percentage; the separate factors keep each channel's
            // rule apart.
            double rPercentage = m_dValue / 100d;
            double gPercentage = m_dValue / 100d;
            double bPercentage = m_dValue / 100d;
            double k1 = 0d;
            double k2 = 0d;
            double k3 = 0d;

            // Negative values scale toward black, positive values move the channel toward 255 by
            // that fraction.
            if (rPercentage < 0d)
                k1 = 1d + rPercentage;
            else
                k1 = rPercentage;

            if (gPercentage < 0d)
                k2 = 1d + gPercentage;
            else
                k2 = gPercentage;

            if (bPercentage < 0d)
                k3 = 1d + bPercentage;
            else
                k3 = bPercentage;


            int nWidth = UnsafeInputImage.Width;
            int nHeight = UnsafeInputImage.Height;
            System.Drawing.Color col;
            double R = 0d;
            double G = 0d;
            double B = 0d;

            int x = 0;
            int y = 0;

            for (x = 0; x < nWidth; x++)
            {
                for (y = 0; y < nHeight; y++)
                {
                    col = UnsafeInputImage.GetPixel(x, y);

                    // Example Intensity 50: R 100 becomes 100 + 155 * 0.5 = 177. With -50, R 100
                    // becomes 50.
                    if (rPercentage < 0d)
                        R = col.R * k1;
                    else
                        R = col.R + (255 - col.R) * k1;


                    if (gPercentage < 0d)
                        G = col.G * k2;
                    else
                        G = col.G + (255 - col.G) * k2;


                    if (bPercentage < 0d)
                        B = col.B * k3;
                    else
                        B = col.B + (255 - col.B) * k3;

                    // Truncates the double to int; both formulas stay within 0..255 for
                    // intensities from -100 to 100.
                    UnsafeInputImage.SetPixel(x, y, System.Drawing.Color.FromArgb((int)R, (int)G, (int)B));
                }
            }

            return _bitmap;
        }

        public override object Clone()
        {
            return new ColorBalance(this);
        }
    }
}
