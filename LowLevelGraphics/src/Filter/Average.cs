/*
 * Multiplies two images byte by byte and divides each product by the mean byte value of both.
 * Execute passes Process a clone of its input and the input itself. Process scales both sources to
 * one size, disposes them, and locks the scaled copies and a new output bitmap as 24-bit RGB. It
 * sums all bytes in a first pass and writes the scaled products in a second.
 */
using System;
using System.Diagnostics;

namespace LowLevelGraphics.Filter
{
    public class Average : BaseImageFilter, ITwoSourceFilter
    {   
        #region Construction
        /// <summary>
        /// Neither constructor stores its bitmaps; the sources reach the filter only as arguments
        /// to Process.
        /// </summary>
        public Average()
            : this((UnsafeBitmap)null, (UnsafeBitmap)null)
        {
           
        }

        internal Average(Average _average)
        {

        }

        public Average(UnsafeBitmap bmpimg, UnsafeBitmap bmp)
        {

        }
        #endregion
       
        #region Execute
        /// <summary>
        /// Runs the filter with a clone of the bitmap as first source and the bitmap itself as
        /// second, then hands back the image Process builds.
        /// </summary>
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            // Process disposes both of its arguments, so the bitmap passed in here is disposed
            // once Execute returns and only the returned image should be used.
            return Process((UnsafeBitmap)_bitmap.Clone(), _bitmap);
        }
        #endregion

        #region Process
        unsafe public UnsafeBitmap Process(UnsafeBitmap bmpimg, UnsafeBitmap bmp)
        {
            System.Drawing.Imaging.BitmapData bmData  = bmpimg.BitmapData;
            System.Drawing.Imaging.BitmapData bmData1 = bmpimg.BitmapData;

            // The output size starts at bmData's dimensions and grows to bmData1's width or height
            // where either is larger.
            int scanline = bmData.Width;
            int nHeight  = bmData.Height;
            if (bmData1.Width > scanline) scanline = bmData1.Width;
            if (bmData1.Height > nHeight) nHeight  = bmData1.Height;
            // Scaling both sources to scanline by nHeight gives all three bitmaps equal
            // dimensions, so one pair of loops can walk them in step.
            System.Drawing.Bitmap b1 = new System.Drawing.Bitmap(bmpimg.InternalBitmap,   scanline, nHeight );
            System.Drawing.Bitmap b2 = new System.Drawing.Bitmap(bmp.InternalBitmap, scanline, nHeight );
            bmpimg.Dispose();
            bmp.Dispose();
            System.Drawing.Bitmap bx = new System.Drawing.Bitmap(scanline, nHeight);
            // Locking as Format24bppRgb fixes three bytes per pixel whatever the source format,
            // which every scanline * 3 in the loops relies on.
            System.Drawing.Imaging.BitmapData dataImage =
              b1.LockBits(new System.Drawing.Rectangle(0, 0, b1.Width, b1.Height),
              System.Drawing.Imaging.ImageLockMode.ReadWrite,
              System.Drawing.Imaging.PixelFormat.Format24bppRgb);

            System.Drawing.Imaging.BitmapData dataImageLogo =
              b2.LockBits(new System.Drawing.Rectangle(0, 0, b2.Width, b2.Height),
              System.Drawing.Imaging.ImageLockMode.ReadWrite,
              System.Drawing.Imaging.PixelFormat.Format24bppRgb);

            System.Drawing.Imaging.BitmapData dataDst =
               bx.LockBits(new System.Drawing.Rectangle(0, 0, bx.Width, bx.Height),
               System.Drawing.Imaging.ImageLockMode.ReadWrite,
               System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            // Padding at the end of each row; for a width of 5 pixels, 15 data bytes in a 16-byte
            // stride leave an offset of 1.
            int nOffBmd = (dataImage.Stride - (dataImage.Width * 3));
            int nOffBmd1 = (dataImageLogo.Stride - (dataImageLogo.Width * 3));
            int nOffBmd2 = (dataDst.Stride - (dataDst.Width * 3));
            // A long, since 1920 x 1080 x 3 bytes at up to 510 per byte pair is about 3.2 billion,
            // beyond int.MaxValue.
            long nSum = 0;
            byte* p1 = (byte*)(void*)dataImage.Scan0;
            byte* p2 = (byte*)(void*)dataImageLogo.Scan0;
            byte* p3 = (byte*)(void*)dataDst.Scan0;
            for (int y = 0; y < nHeight; y++)
            {
                for (int x = 0; x < scanline * 3; x++)
                {
                    nSum += p1[0] + p2[0];

                    p1++;
                    p2++;
                }
            }
            // Mean byte over both images. Example: 2 x 3 pixels gives 2*3*3 = 18 bytes per image,
            // and a sum of 1800 gives 1800 / (2*18) = 50. A mean of 0 becomes 1 so the division
            // below cannot divide by zero.
            int mean = (int)(nSum / (2 * 3 * nHeight * scanline));
            if (mean == 0) mean = 1;
            p1 = (byte*)(void*)dataImage.Scan0;
            p2 = (byte*)(void*)dataImageLogo.Scan0;
            for (int y = 0; y < nHeight; y++)
            {
                for (int x = 0; x < scanline * 3; x++)
                {
                    // For example 100 * 100 / 50 gives 200; a quotient above 255 keeps only its
                    // low eight bits in the byte cast, so 800 becomes 32.
                    p3[0] = (byte)(((p1[0] * p2[0]) / mean));

                    p1++;
                    p2++;
                    p3++;
                }
                // Skip each row's padding so the pointers start the next row on its stride
                // boundary.
                p1 += nOffBmd;
                p2 += nOffBmd1;
                p3 += nOffBmd2;
            }
            b1.UnlockBits(dataImage);
            b2.UnlockBits(dataImageLogo);
            bx.UnlockBits(dataDst);
            return (UnsafeBitmap)bx;
        }
        #endregion

        #region ICloneable Members

        public override object Clone()
        {
            return new Average(this);
        }

        #endregion
    }
}
