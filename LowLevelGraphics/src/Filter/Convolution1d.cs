/*
 * Smooths an image with a one-dimensional kernel run down columns, along rows, or both in turn, as
 * chosen by the mode field. Execute dispatches to Vertical and Horizontal. Each of these takes a
 * snapshot of the bitmap first and then overwrites the bitmap in place, so every output pixel is a
 * weighted average of pixels not yet changed by that pass. The kernel is one-sided: entry i
 * weights the pixel i steps above or to the left, never below or to the right.
 */
namespace LowLevelGraphics.Filter
{
    ///

    /// Convolution mask in 1d.
    ///

    public class Convolution1d : BaseImageFilter
    {
        ///

        /// Divider of final pixel value. 
        /// 
        ///

        protected int m_nDiv = 1;

        protected int m_nOffset = 0;

        ///

        /// Direction of one dimension mask. 
        /// 
        ///

        protected CONV1DMODE m_bVertical = CONV1DMODE.BOTH;

        ///

        /// Convolution kernel. 
        /// 
        ///

        protected double[] m_aKernel =
		{
			1.0, 1.0, 1.0, 1.0, 1.0,
		};

        ///

        /// Sum of all kernel values.
        /// 
        ///

        protected double m_nKernelSum = 0;

        /// <summary>
        /// Accumulates m_nKernelSum from the default kernel. Execute does not use it; it normalises
        /// by the weights it actually applied.
        /// </summary>
        public Convolution1d()
        {
            for (int i = 0; i < m_aKernel.Length; i++)
            {
                this.m_nKernelSum += m_aKernel[i];
            }
        }

        /// <summary>
        /// Takes over the source kernel array by reference, so both filters share it. The mode and
        /// the other fields start at their defaults.
        /// </summary>
        internal Convolution1d(Convolution1d _convolution1d)
        {
            this.m_aKernel = _convolution1d.m_aKernel;
        }

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            // Every kernel entry takes part.
            int m = m_aKernel.Length;
            switch (m_bVertical)
            {
                case CONV1DMODE.VERTICAL:
                    {
                        Vertical(_bitmap, m);
                        break;
                    }
                case CONV1DMODE.HORIZONTAL:
                    {
                        Horizontal(_bitmap, m);
                        break;
                    }
                case CONV1DMODE.BOTH:
                    {
                        // Vertical runs first. Horizontal then clones the bitmap, so it smooths
                        // the already vertically smoothed image.
                        Vertical(_bitmap, m);
                        Horizontal(_bitmap, m);
                        break;
                    }
            }

            return _bitmap;
        }

        protected void Vertical(UnsafeBitmap _bitmap, int m)
        {
            // The snapshot keeps pixels written earlier in this pass out of later sums.
            UnsafeBitmap bmpInput = (UnsafeBitmap)_bitmap.Clone();
            int width = _bitmap.Width;
            int height = _bitmap.Height;
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    uint a = 0, r = 0, g = 0, b = 0, wsum = 0;
                    for (int i = 0; i < m; i++)
                    {
                        int h = x;
                        // Row y - i lies i rows above. Rows above the top edge are skipped rather
                        // than padded, so their weights also drop out of wsum. With the default
                        // five ones, y = 2 averages rows 2, 1 and 0 (wsum 3), and y = 0 keeps the
                        // pixel unchanged.
                        int w = y - i;
                        if (w < 0)
                            continue;
                        uint px = bmpInput.GetPixelAsUInt((uint)x, (uint)w);
                        // Weights are truncated to unsigned integers, so a weight of 0.5
                        // contributes nothing and 1.9 counts as 1.
                        uint k = (uint)this.m_aKernel[i];
                        // Each byte of the packed ARGB value is extracted and accumulated
                        // separately, alpha included.
                        a += ((px >> 24) & 0xFF) * k;
                        r += ((px >> 16) & 0xFF) * k;
                        g += ((px >> 8) & 0xFF) * k;
                        b += (px & 0xFF) * k;
                        wsum += k;
                    }
                    // Guards the division when every weight used truncated to zero. The channel
                    // sums are then zero too, so the pixel becomes fully transparent black.
                    if (wsum == 0) wsum = 1;
                    // Integer division rounds each channel average down. For example, red values
                    // 10, 11 and 11 with weight 1 give 32 / 3 = 10.
                    _bitmap.SetPixel(x, y, System.Drawing.Color.FromArgb((int)(a / wsum), (int)(r / wsum), (int)(g / wsum), (int)(b / wsum)));
                }
            }
        }

        protected void Horizontal(UnsafeBitmap _bitmap, int m)
        {
            UnsafeBitmap bmpInput = (UnsafeBitmap)_bitmap.Clone();
            int height = _bitmap.Height;
            int width = _bitmap.Width;
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    uint a = 0, r = 0, g = 0, b = 0, wsum = 0;
                    for (int i = 0; i < m; i++)
                    {
                        // Mirror of Vertical: column x - i lies i columns to the left, and columns
                        // left of the border are skipped along with their weights.
                        int h = x - i;
                        if (h < 0)
                            continue;
                        int w = y;
                        uint px = bmpInput.GetPixelAsUInt((uint)h, (uint)w);
                        uint k = (uint)this.m_aKernel[i];
                        a += ((px >> 24) & 0xFF) * k;
                        r += ((px >> 16) & 0xFF) * k;
                        g += ((px >> 8) & 0xFF) * k;
                        b += (px & 0xFF) * k;
                        wsum += k;
                    }
                    if (wsum == 0) wsum = 1;
                    _bitmap.SetPixel(x, y, System.Drawing.Color.FromArgb((int)(a / wsum), (int)(r / wsum), (int)(g / wsum), (int)(b / wsum)));
                }
            }
        }

        public override object Clone()
        {
            return new Convolution1d(this);
        }
    }
}
