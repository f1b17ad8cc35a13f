/*
 * Reduces every pixel to one derived color chosen by CHANNEL_MODE, working in place on the passed
 * bitmap. Most modes pick a ColorFunctions method through a private delegate and apply it to each
 * pixel in one pass. The two histogram modes work differently. A first pass counts how often each
 * red, green and blue value occurs. A second pass replaces each pixel with a gray level
 * proportional to how common its channel values are, and then the method returns early.
 */
using System;
using System.Drawing;
using System.Linq;
using LowLevelGraphics.ColorSpaces;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// This class merges 3 RGB channels in one gray channel by taking Min,Max
    /// or average value.
    /// </summary>
    public class ChannelMinMax : BaseImageFilter
    {
        protected CHANNEL_MODE M_MODE = CHANNEL_MODE.MIN;
        protected AbstractColorSpace m_ColorSpace = new ColorSpaces.RGB(Color.Black);

        public ChannelMinMax()
            : this(CHANNEL_MODE.MIN)
        {
        }

        public ChannelMinMax(CHANNEL_MODE _MODE)
        {
            this.M_MODE = _MODE;
        }

        internal ChannelMinMax(ChannelMinMax _channelMinMax)
        {
            this.M_MODE = _channelMinMax.M_MODE;
        }


        /// <summary>
        /// Gets or sets the channel filter mode (MIN , MAX).
        /// </summary>
        /// <remarks>
        /// Gets or sets the image channel
        /// filter mode (MIN or MAX).
        /// </remarks>
        public new CHANNEL_MODE ChannelMode
        {
            // The property is declared with new, so it hides a base-class member of the same name.
            // Code that holds the filter as its base type reaches the base member, not this field.
            get { return M_MODE; }
            set { M_MODE = value; }
        }

        /// <summary>
        /// Gets or sets a colorspace, which should be taken for the conversion of the image.
        /// </summary>
        public AbstractColorSpace ColorSpace
        {
            get { return m_ColorSpace; }
            set { m_ColorSpace = value; }
        }

        /// <summary>
        /// This is the signature shared by every per-pixel ColorFunctions method selected below, so
        /// the final loop can call whichever one the mode picked.
        /// </summary>
        private delegate Color ChannelMinMaxColorFunction(Color _color);
        /// <summary>
        /// Executes the filter on the given bitmap.
        /// </summary>
        /// <param name="_bitmap">The bitmap to filter.</param>
        /// <returns>The converted bitmap.</returns>
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap UnsafeInputImage = _bitmap;
            int nHeight = UnsafeInputImage.Height;
            int nWidth = UnsafeInputImage.Width;

            ChannelMinMaxColorFunction ColorFunction = null;
            switch (M_MODE)
            {
                case CHANNEL_MODE.MIN:
                    ColorFunction = new ChannelMinMaxColorFunction(ColorFunctions.MinChannelColor);
                    break;
                case CHANNEL_MODE.MAX:
                    ColorFunction = new ChannelMinMaxColorFunction(ColorFunctions.MaxChannelColor);
                    break;
                case CHANNEL_MODE.AVERAGE:
                    ColorFunction = new ChannelMinMaxColorFunction(ColorFunctions.ChannelAverageColor);
                    break;
                case CHANNEL_MODE.BLUE:
                    ColorFunction = new ChannelMinMaxColorFunction(ColorFunctions.ExtractBlueColor);
                    break;
                case CHANNEL_MODE.GREEN:
                    ColorFunction = new ChannelMinMaxColorFunction(ColorFunctions.ExtractGreenColor);
                    break;
                case CHANNEL_MODE.RED:
                    ColorFunction = new ChannelMinMaxColorFunction(ColorFunctions.ExtractRedColor);
                    break;
                case CHANNEL_MODE.MID:
                    ColorFunction = new ChannelMinMaxColorFunction(ColorFunctions.MidChannelColor);
                    break;

                // Both histogram modes share the counting pass. They differ only in whether the
                // rarest or the most common of a pixel's three channel values sets its gray level.
                case CHANNEL_MODE.MIN_HISTOGRAM:
                case CHANNEL_MODE.MAX_HISTOGRAM:
                    byte r = 0, g = 0, b = 0, a = 0;


                    int[] rhisto = new int[256];
                    int[] ghisto = new int[256];
                    int[] bhisto = new int[256];

                    // After the pass, nMax holds the largest count in any bin of the three
                    // histograms, and it is the scale used to map counts onto 0..255.
                    int nMax = 0;
                    for (int y = 0; y < nHeight; y++)
                    {
                        for (int x = 0; x < nWidth; x++)
                        {
                            // Alpha is read but ignored; only the three color channels are
                            // counted.
                            UnsafeInputImage.GetPixelDirect(x, y, out a, out r, out g, out b);
                            rhisto[r]++;
                            ghisto[g]++;
                            bhisto[b]++;

                            if (rhisto[r] > nMax)
                                nMax = rhisto[r];
                            if (ghisto[g] > nMax)
                                nMax = ghisto[g];
                            if (bhisto[b] > nMax)
                                nMax = bhisto[b];
                        }
                    }

                    int val = 0;
                    for (int y = 0; y < nHeight; y++)
                    {
                        for (int x = 0; x < nWidth; x++)
                        {
                            UnsafeInputImage.GetPixelDirect(x, y, out a, out r, out g, out b);

                            if (M_MODE == CHANNEL_MODE.MIN_HISTOGRAM)
                            {
                                val = Math.Min(bhisto[b], Math.Min(rhisto[r], ghisto[g]));
                            }
                            else if (M_MODE == CHANNEL_MODE.MAX_HISTOGRAM)
                            {
                                val = Math.Max(bhisto[b], Math.Max(rhisto[r], ghisto[g]));
                            }

                            // With nMax 500 and val 100, fCol is 100 / 500 * 255 = 51, and a pixel
                            // whose chosen count equals nMax becomes 255. Since val never exceeds
                            // nMax, the byte cast stays within 0..255.
                            float fCol = ((float)val / (float)nMax) * 255f;
                            UnsafeInputImage.SetPixelDirect(x, y, (byte)fCol, (byte)fCol, (byte)fCol);
                        }
                    }
                    // The histogram branch has already rewritten every pixel, so it returns here.
                    // ColorFunction stays null for these modes and the loop below is never
                    // reached.
                    return _bitmap;

            }

            int i = 0;
            int j = 0;
            // The outer loop walks rows (i) and the inner loop walks columns (j), so GetPixel and
            // SetPixel take (j, i).
            for (i = 0; i < nHeight; i++)
            {
                for (j = 0; j < nWidth; j++)
                {
                    Color col = UnsafeInputImage.GetPixel(j, i);
                    col = ColorFunction(col);
                    UnsafeInputImage.SetPixel(j, i, col);
                }
            }

            return _bitmap;
        }

        public override object Clone()
        {
            return new ChannelMinMax(this);
        }
    }
}
