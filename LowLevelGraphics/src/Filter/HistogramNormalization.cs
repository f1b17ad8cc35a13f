using System.Drawing;
using System.Drawing.Imaging;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// This filter normalizes an image to get the maximum range out of it.<br></br>
    /// Use this filter to get high contrast in an image.
    /// </summary>
    public class HistogramNormalization : BaseImageFilter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HistogramNormalization"/> class.
        /// </summary>
        public HistogramNormalization()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HistogramNormalization"/> class.
        /// </summary>
        /// <param name="_hstogramOperation">The _hstogram operation.</param>
        internal HistogramNormalization(HistogramNormalization _hstogramOperation)
        {
        }

        /// <summary>
        /// Executes the specified image.
        /// </summary>
        /// <param name="image">The image.</param>
        public override unsafe UnsafeBitmap Execute(UnsafeBitmap image)
        {
            // image size
            Rectangle rect = new Rectangle(0, 0, image.Width, image.Height);

            // Bytes per pixel are 1 for 8bpp indexed, 3 for 24bpp and 4 for every other format.
            int numChannels = (image.PixelFormat == PixelFormat.Format8bppIndexed) ? 1 : (image.PixelFormat == PixelFormat.Format24bppRgb) ? 3 : 4;

            int xmin = rect.Left;
            int ymin = rect.Top;
            int xmax = xmin + rect.Width;
            int ymax = ymin + rect.Height;

            int n = (xmax - xmin) * (ymax - ymin);

            // processing start and stop X,Y positions
            int startX = rect.Left;
            int startY = rect.Top;
            int stopX = startX + rect.Width;
            int stopY = startY + rect.Height;

            int pixelSize = numChannels;
            int stride = image.BitmapData.Stride;

            // Bytes of row padding skipped after each row. For example, width 10 at 3 bytes with
            // stride 32 gives 2.
            int offset = stride - rect.Width * pixelSize;

            byte* src = (byte*)image.BitmapData.Scan0;




            // start Y
            src += startY * stride + startX * pixelSize;

            int[] histogramR = new int[256];
            int[] histogramG = new int[256];
            int[] histogramB = new int[256];


            // for each line
            for (int y = startY; y < stopY; y++)
            {
                // for each pixel
                for (int x = startX; x < stopX; x++, src += pixelSize)
                {
                    histogramR[src[2]]++;
                    histogramG[src[1]]++;
                    histogramB[src[0]]++;
                }
                src += offset;
            }

            // Each channel is equalised separately, so the colour balance can shift.
            byte[] redMap = Equalize(histogramR, n);
            byte[] greenMap = Equalize(histogramG, n);
            byte[] blueMap = Equalize(histogramB, n);

           
            // The second pass restarts at the first pixel and rewrites the bytes in place.
            src = (byte*)(byte*)image.BitmapData.Scan0;
            src += startY * stride + startX * pixelSize;

            for (int y = startY; y < stopY; y++)
            {
                for (int x = startX; x < stopX; x++, src += pixelSize)
                {
                    src[2] = redMap[src[2]];
                    src[1] = greenMap[src[1]];
                    src[0] = blueMap[src[0]];

                }
                src += offset;

            }
            return image;
        }

        /// <summary>
        /// Builds the cumulative histogram scaled to 0..255, with the cast truncating. For pixels
        /// {0, 0, 128, 255} the scale is 63.75, and 0, 128 and 255 map to 127, 191 and 255.
        /// </summary>
        private byte[] Equalize(int[] histogram, long numPixel)
        {
            byte[] map = new byte[256];
            float scale = 255f / numPixel;
            float sum = histogram[0] * scale;
            map[0] = (byte)sum;

            for (int i = 1; i < 256; i++)
            {
                sum += histogram[i] * scale;
                map[i] = (byte)sum;
            }
           
            return map;
        }

        /// <summary>
        /// Clones the specified _bitmap.
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            return new HistogramNormalization(this);
        }
    }
}
