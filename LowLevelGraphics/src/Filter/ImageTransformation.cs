/*
 * Moves pixels to new positions computed by a replaceable coordinate delegate, as a forward
 * mapping: each source pixel is sent to one target clamped inside the image. Execute copies the
 * image, clears the original, then writes every copied pixel to its mapped spot. Targets that no
 * source maps to keep whatever Clear left there, and targets hit more than once keep the last
 * pixel written in row-major order.
 */
using System;
using System.Drawing;

namespace LowLevelGraphics.Filter
{
    public class ImageTransformation : BaseImageFilter
    {
        public delegate void ImageTransformationDelegate(int x, int y, out int xTransform, out int yTransform);

        private static readonly ImageTransformationDelegate s_DefaultTransformation = new ImageTransformationDelegate(
            delegate(int x, int y, out int xTransform, out int yTransform)
            {
                // The default x + floor(sqrt(x)) spreads pixels right and down. For example, x =
                // 0, 1, 2, 3, 4 go to 0, 2, 3, 4, 6, leaving columns 1 and 5 unfilled.
                xTransform = (int)Math.Sqrt((double)x) + x;
                yTransform = (int)Math.Sqrt((double)y) + y;
            }
        );


        protected ImageTransformationDelegate m_ImageTransformationDelegate = null;

        public ImageTransformation()
        {
            this.m_ImageTransformationDelegate = s_DefaultTransformation;
        }

        internal ImageTransformation(ImageTransformation _imageTransformation)
        {
            this.m_ImageTransformationDelegate = _imageTransformation.m_ImageTransformationDelegate;
        }

        public ImageTransformationDelegate ImageTransformationFormula
        {
            set { this.m_ImageTransformationDelegate = value; }
            get { return this.m_ImageTransformationDelegate; }
        }

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap bmp = (UnsafeBitmap)_bitmap.Clone();
            _bitmap.Clear();
            int width = _bitmap.Width;
            int height = _bitmap.Height;
            int xTransformed = 0;
            int yTransformed = 0;

            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    Color currentColor = bmp.GetPixel(x, y);
                    m_ImageTransformationDelegate(x, y, out xTransformed, out yTransformed);
                    // Clamping piles out-of-range targets onto the border. In a 100-pixel-wide
                    // image, x = 99 maps to 108 and lands in column 99.
                    xTransformed = ImageMath.Clamp(xTransformed, 0, width - 1);
                    yTransformed = ImageMath.Clamp(yTransformed, 0, height - 1);
                    _bitmap.SetPixel(xTransformed, yTransformed, currentColor);
                }
            }

            return _bitmap;
        }


        public override object Clone()
        {
            return new ImageTransformation(this);
        }
    }
}
