/*
 * Clamps colour channels against per-channel bounds, in place. Each pixel's red, green and blue
 * are compared with six byte fields. A channel above its maximum goes through the ColorFunctions
 * Max helper for that channel. One below its minimum goes through ZeroRed or ZeroBlue, or for
 * green is rebuilt inline with green set to 0. The bounds come from the constructors (200 to 219
 * per channel by default) or from the properties, and Clone copies all six.
 */
namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Conditional replacement of colour channels that lie outside a minimum/maximum range
    /// </summary>
    public class ConditionalColorReplacement : BaseImageFilter
    {
        public ConditionalColorReplacement()
            : this(200, 200, 200, 219, 219, 219)
        {

        }

        /// <summary>
        /// Only R, G and B of the two colours are used; their alpha values are ignored.
        /// </summary>
        public ConditionalColorReplacement(System.Drawing.Color _colorMin, System.Drawing.Color _colorMax)
            : this(_colorMin.R, _colorMin.G, _colorMin.B, _colorMax.R, _colorMax.G, _colorMax.B)
        {

        }

        /// <summary>
        /// Bounds are compared with strict &gt; and &lt;, so a value equal to a bound is kept.
        /// Nothing checks that min ≤ max. With min 220 and max 210, a value of 215 takes the max
        /// path and 205 the min path, because the max test comes first.
        /// </summary>
        protected byte m_nMinR = 0;
        protected byte m_nMinG = 0;
        protected byte m_nMinB = 0;
        protected byte m_nMaxR = 0;
        protected byte m_nMaxG = 0;
        protected byte m_nMaxB = 0;

        public ConditionalColorReplacement(byte _nMinR, byte _nMinG, byte _nMinB, byte _nMaxR, byte _nMaxG, byte _nMaxB)
        {
            m_nMinR = _nMinR;
            m_nMinG = _nMinG;
            m_nMinB = _nMinB;
            m_nMaxR = _nMaxR;
            m_nMaxG = _nMaxG;
            m_nMaxB = _nMaxB;
        }

        internal ConditionalColorReplacement(ConditionalColorReplacement _conditionalColorReplacement)
        {
            m_nMinR = _conditionalColorReplacement.m_nMinR;
            m_nMinG = _conditionalColorReplacement.m_nMinG;
            m_nMinB = _conditionalColorReplacement.m_nMinB;
            m_nMaxR = _conditionalColorReplacement.m_nMaxR;
            m_nMaxG = _conditionalColorReplacement.m_nMaxG;
            m_nMaxB = _conditionalColorReplacement.m_nMaxB;

        }

        public byte MinR
        {
            get { return m_nMinR; }
            set { m_nMinR = value; }
        }

        public byte MinG
        {
            get { return m_nMinG; }
            set { m_nMinG = value; }
        }

        public byte MinB
        {
            get { return m_nMinB; }
            set { m_nMinB = value; }
        }

        public byte MaxR
        {
            get { return m_nMaxR; }
            set { m_nMaxR = value; }
        }

        public byte MaxG
        {
            get { return m_nMaxG; }
            set { m_nMaxG = value; }
        }

        public byte MaxB
        {
            get { return m_nMaxB; }
            set { m_nMaxB = value; }
        }


        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap bitmap = _bitmap;

            System.Drawing.Color colour = System.Drawing.Color.Transparent;

            int r = 0;
            int g = 0;
            int b = 0;

            int height = bitmap.Height;
            int width = bitmap.Width;

            // Rows are the outer loop (i) and columns the inner (j); GetPixel and SetPixel take
            // (x, y) as (j, i).
            for (int i = 0; i < height; i++)
            {
                for (int j = 0; j < width; j++)
                {
                    // All three channel checks use this colour as read before any change. Each
                    // SetPixel builds its result from the colour as changed so far, so earlier
                    // channel changes are kept.
                    colour = bitmap.GetPixel(j, i);
                    r = colour.R;
                    g = colour.G;
                    b = colour.B;

                    // red
                    if (r > m_nMaxR)
                    {
                        // With the default bounds, a red of 219 is left alone, 220 goes to MaxRed
                        // and 199 goes to ZeroRed.
                        bitmap.SetPixel(j, i, colour = LowLevelGraphics.ColorFunctions.MaxRed(colour));
                    }
                    else if (r < m_nMinR)
                    {
                        bitmap.SetPixel(j, i, colour = LowLevelGraphics.ColorFunctions.ZeroRed(colour));
                    }

                    // green
                    if (g > m_nMaxG)
                    {
                        bitmap.SetPixel(j, i, colour = LowLevelGraphics.ColorFunctions.MaxGreen(colour));
                    }
                    else if (g < m_nMinG)
                    {
                        // Green below its minimum is set to 0 directly, keeping alpha, red and
                        // blue from the colour as already changed.
                        bitmap.SetPixel(j, i, colour = System.Drawing.Color.FromArgb(colour.A, colour.R, 0, colour.B));
                    }

                    // blue
                    if (b > m_nMaxB)
                    {
                        bitmap.SetPixel(j, i, colour = LowLevelGraphics.ColorFunctions.MaxBlue(colour));
                    }
                    else if (b < m_nMinB)
                    {
                        bitmap.SetPixel(j, i, colour = LowLevelGraphics.ColorFunctions.ZeroBlue(colour));
                    }
                }
            }

            // The input bitmap is modified and returned as the same instance.
            return bitmap;
        }

        /// <summary>
        /// The copy carries the six bounds, so it filters the same way this instance does.
        /// </summary>
        public override object Clone()
        {
            return new ConditionalColorReplacement(this);
        }
    }
}
