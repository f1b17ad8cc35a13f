/*
 * Replaces each inner pixel with the smallest value found in a SizeX by SizeY window around it.
 * Execute reads every window from a copy of the input but writes into the input bitmap, which it
 * returns. Pixels near the edges, outside the scanned range, keep their values. Pixels are
 * compared as the integers ColorFunctions.ToIntRGB yields.
 */
using LowLevelGraphics;
using System.Drawing;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Minimum filter used for noise suppression , erosion operations and alike
    /// </summary>
    public class MinimumFilter : BaseImageFilter
    {
        #region Public Members

        protected int m_nSizeX = 3, m_nSizeY = 3;

        public int SizeX
        {
            get
            {
                return m_nSizeX;
            }
            set
            {
                m_nSizeX = value;
            }
        }

        public int SizeY
        {
            get
            {
                return m_nSizeY;
            }
            set
            {
                m_nSizeY = value;
            }
        }
        #endregion

        #region Constructor
        public MinimumFilter()
        {
        }


        /// <summary>
        /// Copies no settings, so a Clone starts with the 3 by 3 defaults.
        /// </summary>
        internal MinimumFilter(MinimumFilter _minimumFilter)
        {
        }
        #endregion

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            // Windows are read from this copy so pixels already written in this pass don't feed
            // later windows.
            UnsafeBitmap tempImage = (UnsafeBitmap)_bitmap.Clone();
            
            int nWidth = _bitmap.Width;
            int nHeight = _bitmap.Height;

            int x = 0;
            int y = 0;
            int xx = 0;
            int yy = 0;

            int value = 0;
            int min = 0, max = 0;

            // Scan range: with width 10 and SizeX 3, x runs 2 to 7 and windows span x-1 to x+1,
            // staying inside columns 0 to 9.
            int xStart = m_nSizeX - 1;
            int xBound = nWidth - (m_nSizeX - 1);
            int yStart = m_nSizeY - 1;
            int yBound = nHeight - (m_nSizeY - 1);

            int minValue = int.MaxValue;
            int maxValue = int.MinValue;

            for (y = yStart; y < yBound; y++)
            {
                for (x = xStart; x < xBound; x++)
                {
                    // min restarts at int.MaxValue for every pixel, so the first window value
                    // always replaces it.
                    min = minValue;
                    max = maxValue;
                    
                    for (yy = 0; yy < m_nSizeY; yy++)
                    {
                        for (xx = 0; xx < m_nSizeX; xx++)
                        {
                            value = ColorFunctions.ToIntRGB(tempImage.GetPixel(x - m_nSizeX / 2 + xx, y - m_nSizeY / 2 + yy));

                            if (value > max)
                                max = value;

                            if (value < min)
                                min = value;
                        }
                    }
                    // Color.FromArgb(min) unpacks the integer, then alpha is forced to 255.
                    _bitmap.SetPixel(x, y, Color.FromArgb(255, Color.FromArgb(min)));
                }
            }

            return _bitmap;
        }

        public override object Clone()
        {
            return new MinimumFilter(this);
        }
    }
}
