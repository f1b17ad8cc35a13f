/*
 * Turns an image into black and white in place, using a threshold chosen by Otsu's method. Execute
 * builds a 256-bin luminance histogram from a clone and derives a histogram-equalized copy. It
 * then scans candidate grey levels for the one that maximizes the between-class variance and
 * stores that level in m_nThresholdValue. Each pixel of the passed bitmap becomes black at or
 * below the threshold and white above it, and the passed instance is returned.
 */
using System;

using System.Drawing;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// This class is used to find an image segmentation using the method of Otsu.
    /// </summary>
    public class SegmentationOtus : BaseImageFilter
    {
        /// <summary>
        /// Kept between calls. Execute overwrites it only when some level has pixels both at or
        /// below it and above it, so an image with a single grey level keeps the earlier value,
        /// which is 1 on a new instance.
        /// </summary>
        protected int m_nThresholdValue = 1;

        /// <summary>
        /// Constructor.
        /// </summary>
        public SegmentationOtus()
        {
        }

        /// <summary>
        /// Copies no state, so a clone starts with the default threshold of 1 rather than the
        /// source's value.
        /// </summary>
        internal SegmentationOtus(SegmentationOtus _segmentationOtus)
        {
        }

        /// <summary>
        /// The last determined threshold value.
        /// </summary>
        public int ThresholdValue
        {
            get { return m_nThresholdValue; }
            set { m_nThresholdValue = value; }
        }


        /// <summary>
        /// Executes a threshold calculation after the method of Otsu.
        /// </summary>
        /// <param name="_bitmap">The data source.</param>
        /// <returns>The result image as grayscale image.</returns>
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            // originalImage is only read from, modGrayImage receives the luminance values and
            // equalizedImage the equalized ones, so writes never disturb pixels that are still to
            // be read.
            UnsafeBitmap originalImage = (UnsafeBitmap)_bitmap.Clone();
            UnsafeBitmap modGrayImage = (UnsafeBitmap)_bitmap.Clone();
            UnsafeBitmap equalizedImage = (UnsafeBitmap)_bitmap.Clone();

            int[] hist = new int[256];

            int ii = 0;
            int counter = 0;
            int tempHist = 0;
            int numPixels = 0;
            int nModePixels = 0;

            int nLowerThreshold = 0;
            int nUpperThreshold = 0;

            //counterDouble
            double countDouble1 = 0;
            double countDouble2 = 0;
            double countDouble3 = 0;
            //  counterBetween treshold
            double countDouble4 = 0;

            int count = 0;
            double max = 0;
            double variance = 0;

            int s = 255;

            // contain transform values from 0 to 1
            double[] _Double_arrayHistrogramTransform = new double[256];
            // contain cumulative sum values from 0 to 1
            double[] _Double_arraySumHistrogramTransform = new double[256];

            int[] arrayHistogram_CulmulativeProbabilitiesMapping = new int[256];


            int nummberOfPixels = modGrayImage.Width * modGrayImage.Height;

            // init
            for (ii = 0; ii < 255; ii++)
            {
                hist[ii] = 0;
            }

            for (int _HeightCounter = 0; _HeightCounter < modGrayImage.Height; _HeightCounter++)
            {
                for (int _WidthCounter = 0; _WidthCounter < modGrayImage.Width; _WidthCounter++)
                {
                    Color pixel = originalImage.GetPixel(_WidthCounter, _HeightCounter);
                    // The weights 0.3, 0.59 and 0.11 sum to 1, so i stays within 0 to 255 and can
                    // index hist directly; pure red (255, 0, 0) gives 76.5, truncated to 76.
                    int i = (int)((float)pixel.R * 0.3f + (float)pixel.G * 0.59f + (float)pixel.B * 0.11f);
                    modGrayImage.SetPixel(_WidthCounter, _HeightCounter, Color.FromArgb(i, i, i));

                    hist[i]++;
                }
            }

            // This is the caller's bitmap itself, not a copy, so the segmentation below overwrites
            // the input.
            UnsafeBitmap modifiedImage = _bitmap;

            // calculating probability of pixels in specific colour
            for (ii = 0; ii < 256; ii++)
            {
                // The mapping is s times the running sum, rounded by Convert.ToInt16 to the
                // nearest integer (halves to even), plus 1. A cumulative 0.5 gives 127.5, which
                // rounds to 128 and becomes 129.
                _Double_arrayHistrogramTransform[ii] = Convert.ToDouble(hist[ii]) / Convert.ToDouble(nummberOfPixels);

                if (ii == 0)
                {
                    _Double_arraySumHistrogramTransform[ii] = _Double_arrayHistrogramTransform[ii];
                }
                else
                {
                    _Double_arraySumHistrogramTransform[ii] = _Double_arraySumHistrogramTransform[ii - 1] + _Double_arrayHistrogramTransform[ii];
                }

                arrayHistogram_CulmulativeProbabilitiesMapping[ii] = Convert.ToInt16(s * _Double_arraySumHistrogramTransform[ii]) + 1;
            }

            for (int _HeightCounter = 0; _HeightCounter < modGrayImage.Height; _HeightCounter++)
            {
                for (int _WidthCounter = 0; _WidthCounter < modGrayImage.Width; _WidthCounter++)
                {
                    Color pixel = originalImage.GetPixel(_WidthCounter, _HeightCounter);
                    tempHist = (int)arrayHistogram_CulmulativeProbabilitiesMapping[pixel.R];
                    // The +1 lets a full cumulative sum of 1 reach 256, hence the clamp to 255;
                    // the lookup is indexed by the original red channel.
                    if (tempHist > 255) tempHist = 255;
                    equalizedImage.SetPixel(_WidthCounter, _HeightCounter, Color.FromArgb(tempHist, tempHist, tempHist));
                }
            }


            nUpperThreshold = 255;
            nLowerThreshold = 0;
            /* Total histogram intensity.       */
            countDouble2 = countDouble1 = 0;
            nModePixels = 0;

            for (count = 0; count <= 255; count++)
            {
                // countDouble2 sums level times count over the whole histogram, and nModePixels is
                // the total pixel count, which is zero only for an image with no pixels.
                countDouble2 = countDouble2 + count * (double)hist[(int)count];
                nModePixels = (int)(nModePixels + hist[(int)count]);
            }


            if (nModePixels == 0)
            {
                modifiedImage.Dispose();
                originalImage.Dispose();
                modGrayImage.Dispose();
                equalizedImage.Dispose();

                return _bitmap;
            }

            max = -1;
            tempHist = 0;

            // For each level, tempHist counts pixels at or below it and numPixels those above.
            // countDouble3 and countDouble4 are the two class means, and variance is their squared
            // difference weighted by both counts; the largest variance wins. With two pixels at 0
            // and two at 255, level 0 gives 2*2*255*255 = 260100, and no later level exceeds it,
            // so the threshold is 0.
            for (count = 0; count <= 254; count++)
            {
                tempHist = tempHist + hist[(int)count];

                if (tempHist == 0)
                {
                    /* no pixels up to this grey level */
                }
                else
                {
                    numPixels = nModePixels - tempHist;
                    // Once every pixel is at or below this level, the upper class is empty and no
                    // later level can split the histogram.
                    if (numPixels == 0) break;       /* End of bimodal histogram... */

                    countDouble1 = countDouble1 + (double)count * hist[(int)count];
                    countDouble3 = countDouble1 / tempHist;
                    countDouble4 = (countDouble2 - countDouble1) / numPixels;
                    variance = (double)tempHist * (double)numPixels * (countDouble3 - countDouble4) * (countDouble3 - countDouble4);
                    if (variance > max)
                    {
                        max = variance;
                        m_nThresholdValue = count;
                    }
                }
            }

            // begin segemtation

            int modHeight = modifiedImage.Height;
            int modWidth = modifiedImage.Width;

            // Compares each grey value with the threshold, so in the example above the pixels at 0
            // become black and those at 255 white.
            for (int _heightCounter = 0; _heightCounter < modHeight; _heightCounter++)
            {
                for (int _widthCounter = 0; _widthCounter < modWidth; _widthCounter++)
                {
                    int pixel = modGrayImage.GetPixel(_widthCounter, _heightCounter).R;

                    // Reads the grey copy, so the luminance is compared with a threshold derived
                    // from luminance.
                    if (pixel <= m_nThresholdValue) modifiedImage.SetPixel(_widthCounter, _heightCounter, Definitions.Black);
                    else modifiedImage.SetPixel(_widthCounter, _heightCounter, Definitions.White);

                }
            }

            originalImage.Dispose();
            modGrayImage.Dispose();
            equalizedImage.Dispose();

            return _bitmap;
        }

        public override object Clone()
        {
            return new SegmentationOtus(this);
        }
    }
}
