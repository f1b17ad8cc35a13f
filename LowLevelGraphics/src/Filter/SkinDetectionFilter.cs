/*
 * Builds a mask marking pixels whose red channel differs by less than 20 between a copy passed to
 * RoundColors and a copy passed to BaseColorSegmentation. It then hands the input and that mask to
 * ChannelDifferences.ExecutedMasked. The input bitmap is returned, and the three working copies
 * are disposed.
 */
using System;
using System.Drawing;

namespace LowLevelGraphics.Filter
{
    public class SkinDetectionFilter : MacroFilter,IBaseForeBackgroundColorFilter
    {
        #region Protected Vars
        protected RoundColors m_RoundColors = new RoundColors((byte)180);

        protected ChannelDifferences m_ChannelDifferences = new ChannelDifferences();
        #endregion

        #region Static vars

        /// <summary>
        /// Static: both colours are shared by every instance, so setting them on one filter changes
        /// them for all.
        /// </summary>
        protected static Color m_ForegroundColor = Definitions.White;

        protected static Color m_BackgroundColor = Definitions.Black;

        #endregion

        #region Public Members


       

        public Color BackgroundColor
        {
            get
            {
                return m_BackgroundColor;
            }
            set
            {
                m_BackgroundColor = value;
            }
        }

        public Color Foreground
        {
            get
            {
                return m_ForegroundColor;
            }
            set
            {
                m_ForegroundColor = value;
            }
        }

        #endregion

        #region Constructor

        public SkinDetectionFilter() 
        {
        }

        #endregion


        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap roundedImage = (UnsafeBitmap)_bitmap.Clone();

            m_RoundColors.Execute(roundedImage);


            UnsafeBitmap segmentedImage = (UnsafeBitmap)_bitmap.Clone();

            BaseColorSegmentation baseColorSegmentation = new BaseColorSegmentation();

            baseColorSegmentation.Execute(segmentedImage);

            UnsafeBitmap resultImage = (UnsafeBitmap)_bitmap.Clone();

            int nWidth = _bitmap.Width;
            int nHeight = _bitmap.Height;
            int x = 0;
            int y = 0;

            for (y = 0; y < nHeight;y++)
            {
                for (x = 0; x < nWidth; x++)
                {
                    // Example: red 200 after rounding and 185 after segmentation differ by 15, so
                    // the pixel gets the foreground colour; a gap of 20 or more gives the
                    // background colour.
                    resultImage.SetPixel(x, y, Math.Abs(roundedImage.GetPixel(x, y).R - segmentedImage.GetPixel(x, y).R) < 20 ? m_ForegroundColor : m_BackgroundColor);
                }
            }

            ChannelDifferences channelDifferences = new ChannelDifferences();

            // The mask is disposed right after this call, so ExecutedMasked has to be done with it
            // before returning.
            channelDifferences.ExecutedMasked(_bitmap, resultImage);

            roundedImage.Dispose();
            segmentedImage.Dispose();
            resultImage.Dispose();

            return  _bitmap;
        }
    }
}
