using System.Drawing;
using System.Drawing.Imaging;
using System.Diagnostics;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Difference class in namespace LowLevelGraphics.Filter.
    /// </summary>
    public class Difference : BaseImageFilter, ITwoSourceFilter
    {
        /// <summary>Empty constructor.</summary>
        public Difference()
        {
        }

        /// <summary>Copy constructor.</summary>
        internal Difference(Difference _difference)
        {
        }

        /// <summary>Filters an UnsafeBitmap given a config structure.</summary>
        /// <param name="_bitmap">Bitmap to filter.</param>
        /// <returns>Filtered Bitmap.</returns>
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            // apply filter on itself; the result of Process is returned.
            return Process(_bitmap, _bitmap);
        }

        public unsafe UnsafeBitmap Process(UnsafeBitmap bmpimg, UnsafeBitmap bmp)
        {
            // get bitmap data objects
            BitmapData bmpimgData = bmpimg.BitmapData;
            BitmapData bmpData = bmp.BitmapData;

            // use max image size of both images to create a new one (fill with black/transparent)
            int w = bmpimgData.Width;
            int h = bmpimgData.Height;

            // w and h become the larger of the two widths and the larger of the two heights. For
            // example, 640x480 and 800x400 give 800x480.
            if (bmpData.Width > w)
                w = bmpData.Width;
            if (bmpData.Height > h)
                h = bmpData.Height;

            bmpimg.Dispose();
            bmp.Dispose();

            // The Bitmap(Image, width, height) constructor scales each source to w x h. Both
            // inputs and the result then share one size, so the loops below can walk all three in
            // step.
            Bitmap bmpimagedrawn = new Bitmap(bmpimg.InternalBitmap, w, h);
            Bitmap bmpdrawn = new Bitmap(bmp.InternalBitmap, w, h);
            Bitmap bmpfinal = new Bitmap(w, h);

            // 24 bits per pixel    
            BitmapData bmpimaged = bmpimagedrawn.LockBits(new Rectangle(0, 0, bmpimagedrawn.Width, bmpimagedrawn.Height),
                                                          ImageLockMode.ReadWrite,
                                                          PixelFormat.Format24bppRgb);

            BitmapData bmpd = bmpdrawn.LockBits(new Rectangle(0, 0, bmpdrawn.Width, bmpdrawn.Height),
                                                ImageLockMode.ReadWrite,
                                                PixelFormat.Format24bppRgb);

            BitmapData bmpf = bmpfinal.LockBits(new Rectangle(0, 0, bmpfinal.Width, bmpfinal.Height),
                                                ImageLockMode.ReadWrite,
                                                PixelFormat.Format24bppRgb);

            int bytesPerPixel = bmpimg.BytesPerPixelCount;
            // this is the problem people! Otherwise it does not work...
            int badingimaged = bmpimaged.Stride - (bmpimaged.Width * bytesPerPixel);
            // Stride is the row length in bytes, rounded up to a multiple of four, and each of
            // these values is the padding left at the end of a row. With 3 bytes per pixel and a
            // width of 5, a row uses 15 bytes, the stride is 16 and the padding is 1.
            int badingd = bmpd.Stride - (bmpd.Width * bytesPerPixel);
            int badingf = bmpf.Stride - (bmpf.Width * bytesPerPixel);

            // unsafe pointer method to get values of every pixel immediately.

            // ptr to first image
            byte* ptrFirstPixelImaged = (byte*)(void*)bmpimaged.Scan0;

            // ptr to second image
            byte* ptrFirstPixeld = (byte*)(void*)bmpd.Scan0;

            // ptr to final image
            byte* ptrFirstPixelf = (byte*)(void*)bmpf.Scan0;

            for (int i = 0; i < h; i++) // well it is height
            {
                // The inner loop counts bytes, and each pointer moves one byte per pass. Every row
                // therefore covers w * bytesPerPixel bytes before the padding is skipped.
                for (int j = 0; j < w * bytesPerPixel; j++) // and this may be width
                {
                    // use ColorFunctions for determining the color
                    if (ColorFunctions.IsInColorTolerance(
                                Color.FromArgb(*ptrFirstPixelImaged,
                                               *(ptrFirstPixelImaged + 1),
                                               *(ptrFirstPixelImaged + 2)),
                                Color.FromArgb(*ptrFirstPixeld,
                                               *(ptrFirstPixeld + 1),
                                               *(ptrFirstPixeld + 2)),
                                10,
                                10,
                                10))
                    {
                        *ptrFirstPixelf = 255;      // b
                        *(ptrFirstPixelf + 1) = 255;  // g
                        *(ptrFirstPixelf + 2) = 255;  // r
                    }
                    else
                    {
                        *ptrFirstPixelf = 255;      // b
                        *(ptrFirstPixelf + 1) = 127;  // g
                        *(ptrFirstPixelf + 2) = 0;    // r
                    }

                    ptrFirstPixelImaged++;
                    ptrFirstPixeld++;
                    ptrFirstPixelf++;
                }

                // Rows lie Stride bytes apart, so skipping the padding puts each pointer at the
                // start of the next row.
                ptrFirstPixelImaged += badingimaged;
                ptrFirstPixeld += badingd;
                ptrFirstPixelf += badingf;
            }

            // done
            bmpimagedrawn.UnlockBits(bmpimaged);
            bmpdrawn.UnlockBits(bmpd);
            bmpfinal.UnlockBits(bmpf);

            // Bitmap is sealed, so this cast goes through a conversion that UnsafeBitmap defines.
            return (UnsafeBitmap)bmpfinal;
        }

        /// <summary>Clones the object.</summary>
        /// <returns>New Difference object.</returns>
        public override object Clone()
        {
            return new Difference(this);
        }
    }
}
