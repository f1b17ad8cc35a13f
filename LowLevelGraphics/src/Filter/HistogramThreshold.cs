/*
 * Sets every pixel of the bitmap, in place, to the foreground or the background color, depending
 * on whether the mean of a freshly built histogram lies within LowThreshold and HighThreshold.
 * Before testing, Execute replaces any histogram assigned through the property with a new 10-bin
 * histogram of the current image.
 */
using System;
using System.Drawing;
using LowLevelGraphics.Histograms;
using LowLevelGraphics.Extensions;
using UPixel = LowLevelGraphics.Pixel;

namespace LowLevelGraphics.Filter
{
    public class HistogramThreshold : BaseForeBackgroundColorFilter
    {
        #region members
        protected Histogram m_Histogram = null;
        protected float m_nLowThreshold = 0.2f;
        protected float m_nHighThreshold = 0.3f;
        #endregion
        #region ctor
        public HistogramThreshold(){}
        /// <summary>
        /// Neither this constructor nor the internal copy constructor stores anything, so the
        /// histogram argument is not kept and a clone starts with thresholds 0.2 and 0.3.
        /// </summary>
        public HistogramThreshold(Histogram _histogram) 
        {
            
        }
        #endregion

        #region properties
        public Histogram Histogram
        {
            get { return m_Histogram; }
            set { m_Histogram = value; }
        }
        public float LowThreshold
        {
            get { return m_nLowThreshold; }
            set { m_nLowThreshold = value; }
        }
        public float HighThreshold
        {
            get { return m_nHighThreshold; }
            set { m_nHighThreshold = value; }
        }
        #endregion

        #region ctor
        internal HistogramThreshold(HistogramThreshold _histogramThreshold) 
        {
            
        }
        #endregion

        #region methods
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            m_Histogram = new Histogram(10, _bitmap);
            int x = 0, y = 0;
            int nWidth = _bitmap.Width;
            int nHeigth  =  _bitmap.Height;


            int nRepetition = 0;
            int nWidthOverOne = nHeigth * nWidth;
            Color color = Color.Transparent;
            int nIndex = 0;

            float fMean = m_Histogram.FindMean();

            for (y = 0; y < nHeigth; y++)
            {
                for (x = 0; x < nWidth; x++)
                {
                    #region histogram and threshold
                    Color currentPixel = _bitmap[x, y];
                    nIndex = m_Histogram.GetSingleBinIndex(m_Histogram.BinCount1, m_Histogram.BinCount2, m_Histogram.BinCount3, currentPixel);

                    float fincidence = m_Histogram.Data[m_Histogram.GetSingleBinIndex(10, 10, 10, _bitmap[x, y])];
                    #endregion

                    // The test reads only fMean and the two thresholds, so it gives the same
                    // answer for every pixel and the image becomes a single color. Both bounds are
                    // inclusive, so a mean of 0.3 with the defaults selects the foreground.
                    bool bIsInThreshold = m_nLowThreshold <= fMean && fMean <= m_nHighThreshold;
                    _bitmap.SetPixel(x, y, bIsInThreshold ? m_ColorForeground : m_ColorBackground);
                }
            }

            // nRepetition stays 0, so this debug message is written only when the image has no
            // pixels.
            if (nRepetition == nWidthOverOne)
            {
                System.Diagnostics.Debug.WriteLine(string.Format("{0} if we got here, nothing has worked out. Error in program code, somewhere", new System.Diagnostics.StackFrame().GetMethod().Name));
            }

            return _bitmap;
        }
        #endregion
        #region ICloneable Members

        public override object Clone()
        {
            return new HistogramThreshold(this);
        }
        #endregion
    }
}
