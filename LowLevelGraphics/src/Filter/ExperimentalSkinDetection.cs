/*
 * Classifies every pixel as skin or not by fixed RGB rules and turns the bitmap, in place, into a
 * white-on-black mask. Execute can first rescale each pixel to its share of the channel sum.
 * ExtractRGB then applies the rules to that one color, so no pixel's result depends on its
 * neighbours.
 */
using System;
using System.Drawing;
using System.Linq;
using UPixel = LowLevelGraphics.Pixel;


namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Filter to detect skin areas
    /// </summary>
    public class ExperimentalSkinDetection : BaseImageFilter
    {
        #region members
        protected bool m_bNormalize = true;
        #endregion
        #region ctor
        public ExperimentalSkinDetection() { }

        internal ExperimentalSkinDetection(ExperimentalSkinDetection _experimentalSkinDetection)
        {
            m_bNormalize = _experimentalSkinDetection.m_bNormalize;
        }
        #endregion
        #region properties
        /// <summary>
        /// Normalizes the image before processing
        /// </summary>
        public bool Normalize
        {
            get { return m_bNormalize; }
            set { m_bNormalize = value; }
        }
        #endregion
        #region methods

        /// <summary>
        /// Iterates over the image and sets the pixel colors
        /// to white or black, depending on the skin color intensity
        /// </summary>
        /// <param name="_bitmap"></param>
        /// <returns></returns>
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            // nScaleFactor holds the height and nOffset the width; they bound the row and column
            // loops.
            int nScaleFactor = _bitmap.Height;
            int nOffset = _bitmap.Width;

            Color color = Color.Transparent;
            int x = 0, y = 0;
            y = 0;
            while (y < nScaleFactor)
            {
                x = 0;

                while (x < nOffset)
                {
                    #region calculate RGB

                    color = _bitmap.GetPixel(x, y);
                    int r = color.R, g = color.G, b = color.B;
                    int i = r + g + b;
                    // Normalization maps each channel to its fraction of r+g+b times 255, so (200,
                    // 100, 50) with sum 350 becomes (145, 72, 36). The i > 0 test keeps a black
                    // pixel from dividing by zero, and that pixel then fails the red test anyway.
                    if (m_bNormalize && i > 0)
                    {
                        r = (int)((float)r / (float)i * 255.0f);
                        g = (int)((float)g / (float)i * 255.0f);
                        b = (int)((float)b / (float)i * 255.0f);
                    }

                    bool bIsSkin = ExtractRGB(_bitmap, Color.FromArgb(r, g, b));
                    #endregion
                    _bitmap.SetPixel(x, y, (bIsSkin ? Definitions.White : Definitions.Black));
                    x++;
                }
                y++;
            }
            return _bitmap;
        }

        /// <summary>
        /// determines whether the color at the given position is a skin color or not
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        private bool ExtractRGB(UnsafeBitmap _bitmap, Color color)
        {
            bool bIsSkin = false;
            int red = color.R, green = color.G, blue = color.B;

            // All seven conditions must hold: red above 95, green above 40, blue above 20, a
            // channel spread above 15, red and green more than 15 apart, and red strictly larger
            // than both other channels. The normalized example (145, 72, 36) passes every test and
            // becomes white.
            bIsSkin = red > 95 &&
                ((int)green) > 40 &&
                ((int)blue) > 20 &&
                (Math.Max(((int)red), Math.Max(((int)green), ((int)blue)))
                - Math.Min(((int)red), Math.Min(((int)green), ((int)blue)))) > 15
                && Math.Abs(((int)red) - ((int)green)) > 15
                && ((int)red) > ((int)green)
                && ((int)red) > ((int)blue);

            return bIsSkin;
        }
        #endregion
        #region ICloneable Members

        public override object Clone()
        {
            return new ExperimentalSkinDetection(this);
        }
        #endregion
    }
}
