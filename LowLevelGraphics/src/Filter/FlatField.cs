using System;

namespace LowLevelGraphics.Filter
{
    ///

    /// Flat Field correction.
    /// 
    /// 
    /// Perfoms a gray value correction in color channels depending on the correction image.
    /// This is useful for images wit the combination of (stronger) lightning in the middle
    /// and light absorbation to border regions of image. 
    /// 
    ///

    ///

    public class FlatField : BaseImageFilter
    {
        ///

        /// Background image for gray value correction. 
        /// 
        ///

        protected UnsafeBitmap m_BackgroundImage = null;

        protected LowLevelGraphics.Histograms.Statistics statistics = null;
        protected GaussianBlur m_GaussianBlur = new GaussianBlur();
        protected int m_nGaussianBlurIterations = 5;

        ///

        /// Create instance. 
        /// 
        ///

        public FlatField()
        {
        }

        /// <summary>
        /// Copy constructor used by Clone; shares the background image with the source.
        /// </summary>
        internal FlatField(FlatField _flatField)
        {
            this.m_nGaussianBlurIterations = _flatField.m_nGaussianBlurIterations;
            this.m_BackgroundImage = _flatField.m_BackgroundImage;
        }

        public int GaussianBlurIterations
        {
            set
            {
                this.m_nGaussianBlurIterations = value;
            }
            get
            {
                return this.m_nGaussianBlurIterations;
            }
        }

        ///

        /// Flat Field backgound- correction image.
        /// 
        ///

        public UnsafeBitmap BackgroundImage
        {
            set { this.m_BackgroundImage = value; }
            get { return this.m_BackgroundImage; }
        }

        ///

        /// Execute flat field correction. 
        /// 
        ///

        /// Unsafe bitmap
        /// Return unsafe bitmap.
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            // Channel means are taken from the input before it is corrected.
            this.statistics = new LowLevelGraphics.Histograms.Statistics(_bitmap);

            // BackgroundImage must be set and at least as large as the input. A copy of it is
            // blurred, so the caller's image stays as it is and each Execute blurs it alike.
            UnsafeBitmap background = (UnsafeBitmap)m_BackgroundImage.Clone();
            for (int i = 0; i < this.m_nGaussianBlurIterations; i++)
            {
                this.m_GaussianBlur.Execute(background);
            }

            double meanR = this.statistics.MeanR;
            double meanG = this.statistics.MeanG;
            double meanB = this.statistics.MeanB;

            int width = _bitmap.Width;
            int height = _bitmap.Height;
			for (int y = 0; y < height; y++)
			{
                for (int x = 0; x < width; x++)
				{
                    // A zero background channel is skipped to avoid dividing by zero; that channel
                    // keeps its input value.
                    if (background[x, y].R != 0)
                    {
                        // Result is mean * pixel / background, capped at 255 before the byte cast.
                        // Example: mean 100, pixel 50, background 25 gives 200.
                        _bitmap[x, y, LowLevelGraphics.ColorSpaces.RGBChannel.R] = (byte)Math.Min(meanR * _bitmap[x, y].R / (double)background[x, y].R, 255);
                    }
                    if (background[x, y].G != 0)
                    {
                        _bitmap[x, y, LowLevelGraphics.ColorSpaces.RGBChannel.G] = (byte)Math.Min(meanG * _bitmap[x, y].G / (double)background[x, y].G, 255);
                    }
                    if (background[x, y].B != 0)
                    {
                        _bitmap[x, y, LowLevelGraphics.ColorSpaces.RGBChannel.B] = (byte)Math.Min(meanB * _bitmap[x, y].B / (double)background[x, y].B, 255);
                    }
                }
			}

            return _bitmap;
        }

        public override object Clone()
        {
            return new FlatField(this);
        }
    }
}
