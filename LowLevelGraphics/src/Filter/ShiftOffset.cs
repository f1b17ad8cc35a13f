using System.Drawing;

namespace LowLevelGraphics.Filter
{
    ///

    /// Perfom a minimum shifting of gray values on image.
    /// Usefulness when using gradings or histogram streatching. 
    /// 
    ///

    public class ShiftOffset : BaseImageFilter
    {
        ///

        /// Determines how the intensity shifting will be applied.
        /// If set to true, the minimum gray values of the image will be
        /// shifted up to zero. However, if set to false, the maximum intensity
        /// will be shifted up to the max gray value.
        /// 
        ///

        protected bool m_bModeMin = true;

        ///

        /// Create intensity shifting instance. 
        /// 
        ///

        public ShiftOffset()
        {
        }

        internal ShiftOffset(ShiftOffset _shiftOffset)
        {
            this.m_bModeMin = _shiftOffset.m_bModeMin;
        }

        ///

        /// Intensity shifting mode of image.
        /// If set to "true" the lowest intensity will be shifted to zero. 
        /// If set to "false", the maximum intensity will be shifted to gray value 255.
        /// 
        ///

        public bool ModeMin
        {
            set
            {
                this.m_bModeMin = value;
            }
            get
            {
                return this.m_bModeMin;
            }
        }

        ///

        /// Execute intensity shift filter.
        /// 
        ///

        /// Unsafe bitmap
        /// Return unsafe bitmap.
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            int W = _bitmap.Width;
            int H = _bitmap.Height;
            // Minimums start at 255 and maximums at 0, so the first pixel replaces them.
            int nMinValue_R = 255;
            int nMinValue_G = 255;
            int nMinValue_B = 255;
            int nMaxValue_R = 0;
            int nMaxValue_G = 0;
            int nMaxValue_B = 0;

            //
            // Calculate image gray value intervall
            //
            int y = 0, x = 0;
            // Each channel gets its own extreme, so channels shift by different amounts. Example:
            // minimums R 10, G 30, B 0 turn (50, 60, 20) into (40, 30, 20).
            for (y = 0; y < H; y++)
            {
                for (x = 0; x < W; x++)
                {
                    Color colorPixel = _bitmap.GetPixel(x, y);
                    if (colorPixel.R < nMinValue_R)
                        nMinValue_R = colorPixel.R;
                    if (colorPixel.G < nMinValue_G)
                        nMinValue_G = colorPixel.G;
                    if (colorPixel.B < nMinValue_B)
                        nMinValue_B = colorPixel.B;

                    if (colorPixel.R > nMaxValue_R)
                        nMaxValue_R = colorPixel.R;
                    if (colorPixel.G > nMaxValue_G)
                        nMaxValue_G = colorPixel.G;
                    if (colorPixel.B > nMaxValue_B)
                        nMaxValue_B = colorPixel.B;
                }
            }

            //
            // Check for optimazed shifting...
            //
            if (((this.m_bModeMin) && (nMinValue_R == 0) && (nMinValue_G == 0) && (nMinValue_B == 0))/* OR */
                || ((!this.m_bModeMin) && (nMaxValue_R == 255) && (nMaxValue_G == 255) && (nMaxValue_B == 255)))
                return _bitmap;
            //
            // Shift gray value between 0 and 255
            //
            for (y = 0; y < H; y++)
            {
                // Reached only when some channel does not already touch the target; a channel that
                // does shifts by zero.
                for (x = 0; x < W; x++)
                {
                    Color color = _bitmap.GetPixel(x, y);
                    if (this.m_bModeMin)
                    {
                        // Stays in 0..255 because every value is at least its channel minimum.
                        // Three-argument FromArgb sets alpha to 255.
                        _bitmap.SetPixel(x, y, Color.FromArgb(color.R - nMinValue_R, color.G - nMinValue_G, color.B - nMinValue_B));
                    }
                    else if (!this.m_bModeMin)
                    {
                        // color + 255 - max never exceeds 255 because every value is at most its
                        // channel maximum. Example: max 200, value 150 becomes 205.
                        _bitmap.SetPixel(x, y, Color.FromArgb(color.R + 255 - nMaxValue_R, color.G + 255 - nMaxValue_G, color.B + 255 - nMaxValue_B));
                    }
                }
            }
            return _bitmap;
        }


        public override object Clone()
        {
            return new ShiftOffset(this);
        }
    }
}
