using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Difference2 class in namespace LowLevelGraphics.Filter.
    /// </summary>
    public class Difference2 : BaseForeBackgroundColorFilter, ITwoSourceFilter
    {
        /// <summary>Empty constructor.</summary>
        public Difference2() 
            : this(0, 0, 0)
        {
        }

        /// <summary>Red color to be used for the difference.</summary>
        protected int r = 0;

        /// <summary>Green color to be used for the difference.</summary>
        protected int g = 0;

        /// <summary>Blue color to be used for the difference.</summary>
        protected int b = 0;

        /// <summary>Constructor.</summary>
        public Difference2(int _r, int _g, int _b)
        {
            r = _r;
            g = _g;
            b = _b;
        }

        /// <summary>Copy constructor.</summary>
        internal Difference2(Difference2 _difference2)
        {
            r = _difference2.r;
            g = _difference2.g;
            b = _difference2.b;
        }

        /// <summary>Filters an UnsafeBitmap given a config structure.</summary>
        /// <param name="_bitmap">Bitmap to filter.</param>
        /// <returns>Filtered Bitmap.</returns>
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            // performance reason
            return Process((UnsafeBitmap)_bitmap.Clone(), _bitmap);
        }

        /// <summary>
        /// Pixels within the r, g, b tolerance become the foreground colour, and all others the
        /// background colour. Both inputs are disposed here, so callers must not use them
        /// afterwards. Execute passes a clone of its bitmap together with the bitmap itself.
        /// </summary>
        public UnsafeBitmap Process(UnsafeBitmap _bmpimg, UnsafeBitmap _bmp)
        {
            // performance reason
            UnsafeBitmap bmpimg = _bmpimg;
            UnsafeBitmap bmp = _bmp;

            // use max image size of both images to create 
            // a new one (fill with black/transparent)
            int w = Math.Max(bmpimg.Width, bmp.Width);
            // Width and height are the maximum of both images. Pixels outside a smaller image
            // are treated as transparent.
            int h = Math.Max(bmpimg.Height, bmp.Height);

            // create new bitmap
            UnsafeBitmap bitmap = new Bitmap(w, h);
            UnsafeBitmap final = new UnsafeBitmap(bitmap);

            // local variables
            Color colorPixelBMP = Color.Transparent;
            Color colorPixelBMPIMG = Color.Transparent;

            // implement the easiest form of difference
            for (int i = 0; i < h; i++)
            {
                for (int j = 0; j < w; j++)
                {
                    // get the pixels
                    colorPixelBMP = (j < bmp.Width && i < bmp.Height) ? bmp.GetPixel(j, i) : Color.Transparent;
                    colorPixelBMPIMG = (j < bmpimg.Width && i < bmpimg.Height) ? bmpimg.GetPixel(j, i) : Color.Transparent;

                    // check if the difference is within the tolerance
                    if (// this takes a lot of performance
                        ColorFunctions.IsInColorTolerance(colorPixelBMP, colorPixelBMPIMG, r, g, b))
                    {
                        final.SetPixel(j, i, m_ColorForeground);
                    }
                    else
                    {
                        final.SetPixel(j, i, m_ColorBackground);
                    }
                }
            }

            // dispose the images
            bmp.Dispose();
            bmpimg.Dispose();

            final.Dispose();

            return bitmap;
        }

        /// <summary>Clones the object.</summary>
        /// <returns>New Difference object.</returns>
        public override object Clone()
        {
            return new Difference2(this);
        }
    }
}
