/*
 * Turns an image into two colours in place. Each pixel's channels are divided by a per-row run
 * counter, and the channel sum of that result is compared with a threshold to pick the foreground
 * or background colour inherited from the base filter. The counter restarts at each row and after
 * every foreground pixel, so a run of background pixels divides later pixels by a growing number.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Filter image to b/w
    /// </summary>
    public class BarcodeFilter : BaseForeBackgroundColorFilter
    {
        /// <summary>
        /// Compared with the channel sum of each divided pixel colour.
        /// </summary>
        protected int m_nThreshold = 90;
        /// <summary>
        /// When true only an exact match with the threshold gives foreground; otherwise any sum
        /// above it does.
        /// </summary>
        protected bool m_bOnlyThreshold = false;

        #region construction
        public BarcodeFilter() {}
        public BarcodeFilter(int _nThreshold) : this(_nThreshold, false){}
        public BarcodeFilter(int _nThreshold, bool _bOnlyThreshold)
        {
            m_nThreshold = _nThreshold;
            m_bOnlyThreshold = _bOnlyThreshold;
        }
        internal BarcodeFilter(BarcodeFilter _barCodeFilter)
        {
            m_nThreshold = _barCodeFilter.m_nThreshold;
            m_bOnlyThreshold = _barCodeFilter.m_bOnlyThreshold;
        }
        #endregion

        #region properties
        public int Threshold
        {
            get { return m_nThreshold; }
            set { m_nThreshold = value; }
        }
        public bool OnlyThisThreshold
        {
            get { return m_bOnlyThreshold; }
            set { m_bOnlyThreshold = value; }
        }
        #endregion

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            NewMethod(_bitmap);

            return _bitmap;
        }

        /// <summary>
        /// Reads and writes the same bitmap; each pixel is read once, before it is overwritten, so
        /// writing in place does not change later reads.
        /// </summary>
        private void NewMethod(UnsafeBitmap _bitmap)
        {

            UnsafeBitmap bmpCopy = _bitmap;
            System.Collections.Generic.List<Color> listColors = new 
                System.Collections.Generic.List<Color>();

            int y = 0;
            int x = 0;

            int nPicCount = 0;

            // Seeding two entries keeps the indexes nPicCount - 1 and nPicCount in range at every
            // pixel, because each pixel adds one entry before they are read.
            listColors.Add(bmpCopy.GetPixel(x, y));

            listColors.Add(bmpCopy.GetPixel(x, y));

            nPicCount ++;

            Color newCol = Color.Transparent;

            int h = bmpCopy.Height;
            int w = bmpCopy.Width;
            int nR = -1;
            int nG = -1;
            int nB = -1;
            Color c = Color.Transparent;

            for (y = 0; y < h; y++)
            {
                int nCount = 0;
                for (x = 0; x < w; x++)
                {
                    // Incremented before the division below, so nCount is at least 1 there.
                    nCount++;
                    c = bmpCopy.GetPixel(x, y);
                    nR = c.R;
                    nG = c.G;
                    nB = c.B;

                    listColors.Add(c);
                    Color lastCol = listColors[nPicCount - 1];
                    Color col = listColors[nPicCount];
                    // For example, after two background pixels a third pixel (90, 60, 30) has
                    // nCount 3 and becomes (30, 20, 10) before its channel sum is taken.
                    Color medCol = Color.FromArgb(nR / nCount, nG / nCount, nB / nCount);
                    int nSum = ColorFunctions.RGBChannelSum(medCol);

                    if (m_bOnlyThreshold == true)
                    {
                        if (nSum == m_nThreshold)
                        {
                            newCol = m_ColorForeground;
                            // Restarting the run here makes the next pixel be divided by 1.
                            nCount = 0;
                        }
                        else
                        {
                            newCol = m_ColorBackground;
                        }
                    }
                    else
                    {
                        if (nSum > m_nThreshold)
                        {
                            newCol = m_ColorForeground;
                            nCount = 0;
                        }
                        else
                        {
                            newCol = m_ColorBackground;
                        }
                    }
                    _bitmap.SetPixel(x, y, newCol);
                    nPicCount++;
                }
            }
        }

        private void Method1(UnsafeBitmap _bitmap)
        {
        }

        #region ICloneable Members

        public override object Clone()
        {
            return new BarcodeFilter(this);
        }

        #endregion
    }
}
