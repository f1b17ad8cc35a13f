/*
 * The constructors pass each pixel or value to Add, which counts colours in m_aColorDictionary
 * and, on a colour's first appearance only, appends a StatisticValue and raises the maxima.
 * Afterwards SetMeans turns the channel sums into means. m_aData and the dictionary hold the same
 * set of colours. SortBy reorders m_aData and drops the cached ColorList, which its getter
 * rebuilds on demand in m_aData order. The Compare methods are plain ascending comparisons.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace LowLevelGraphics.Histograms
{
    /// <summary>
    /// Colour statistics of a picture: the distinct colours (one StatisticValue each, at the
    /// first pixel showing it) with their pixel counts, sortable by any PROCESSING_MODE, and
    /// the channel means and maxima over all pixels.
    /// </summary>
    public class Statistics
    {
        #region Members
        /// <summary>
        /// One entry per distinct colour, holding the position where that colour first appeared.
        /// </summary>
        protected List<StatisticValue> m_aData = new List<StatisticValue>();
        protected Dictionary<Color, int> m_aColorDictionary = new Dictionary<Color, int>();
        /// <summary>
        /// A cache built by the ColorList getter and reset by SortBy.
        /// </summary>
        protected List<KeyValuePair<Color, int>> m_aColorList = null;
        protected double m_dMeanR = 0;
        protected double m_dMeanG = 0;
        protected double m_dMeanB = 0;
        protected int m_nMaxR = 0;
        protected int m_nMaxG = 0;
        protected int m_nMaxB = 0;
        #endregion

        #region Constructors
        /// <summary>
        /// Statistics of all pixels.
        /// </summary>
        public Statistics(UnsafeBitmap _bitmap)
            : this(_bitmap, new Rectangle(0, 0, _bitmap.Width, _bitmap.Height), 1, 1)
        {
        }

        /// <summary>
        /// Statistics of every _nStepX-th pixel of every _nStepY-th row of the rectangle.
        /// </summary>
        public Statistics(UnsafeBitmap _bitmap, Rectangle _rectangle, int _nStepX, int _nStepY)
        {
            // Clipping keeps GetPixel in range. A rectangle entirely outside the bitmap yields no
            // pixels and zero means. _nStepX and _nStepY must be at least 1, or the loops never
            // advance.
            Rectangle rectangle = Rectangle.Intersect(_rectangle, new Rectangle(0, 0, _bitmap.Width, _bitmap.Height));
            // The sums are long because 255 times 10 million pixels already exceeds the int range.
            long nR = 0, nG = 0, nB = 0, nCount = 0;
            for (int y = rectangle.Top; y < rectangle.Bottom; y += _nStepY)
            {
                for (int x = rectangle.Left; x < rectangle.Right; x += _nStepX)
                {
                    Color color = _bitmap.GetPixel(x, y);
                    Add(color, new Point(x, y));
                    nR += color.R;
                    nG += color.G;
                    nB += color.B;
                    nCount++;
                }
            }
            // The sums are divided by the pixels actually visited; step 2 over a 10x10 rectangle
            // visits 25.
            SetMeans(nR, nG, nB, nCount);
        }

        /// <summary>
        /// Statistics of the given values, each counting as one pixel.
        /// </summary>
        public Statistics(List<StatisticValue> _aValue)
        {
            // Every entry adds its channels, repeated colours included, so duplicates weigh in the
            // means while Add keeps only the first Point of each colour.
            long nR = 0, nG = 0, nB = 0;
            foreach (StatisticValue value in _aValue)
            {
                Add(value.Color, value.Point);
                nR += value.R;
                nG += value.G;
                nB += value.B;
            }
            // An empty list gives a count of 0, and the means stay 0.
            SetMeans(nR, nG, nB, _aValue.Count);
        }

        private void Add(Color _color, Point _point)
        {
            int nCount;
            if (m_aColorDictionary.TryGetValue(_color, out nCount))
            {
                m_aColorDictionary[_color] = nCount + 1;
                return;
            }
            // Only a new colour can raise a maximum, since a repeated colour has already been
            // checked, so updating the maxima here is enough.
            m_aColorDictionary[_color] = 1;
            m_aData.Add(new StatisticValue(_color, _point));
            m_nMaxR = Math.Max(m_nMaxR, (int)_color.R);
            m_nMaxG = Math.Max(m_nMaxG, (int)_color.G);
            m_nMaxB = Math.Max(m_nMaxB, (int)_color.B);
        }

        private void SetMeans(long _nR, long _nG, long _nB, long _nCount)
        {
            // Returning early leaves the means at 0 rather than the NaN that 0/0 gives in double
            // arithmetic.
            if (_nCount == 0) return;
            m_dMeanR = (double)_nR / _nCount;
            m_dMeanG = (double)_nG / _nCount;
            m_dMeanB = (double)_nB / _nCount;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Number of distinct colours.
        /// </summary>
        public int Count
        {
            // Counts distinct colours, not pixels. The pixel counts are in ColorDictionary.
            get { return m_aData.Count; }
        }

        public StatisticValue this[int _nIndex]
        {
            get { return m_aData[_nIndex]; }
        }

        /// <summary>
        /// One value per distinct colour, in the order of the last SortBy (else first seen).
        /// </summary>
        public List<StatisticValue> Data
        {
            get { return m_aData; }
        }

        /// <summary>
        /// Pixel count per colour.
        /// </summary>
        public Dictionary<Color, int> ColorDictionary
        {
            get { return m_aColorDictionary; }
        }

        /// <summary>
        /// Colours with their pixel counts, in the order of the last SortBy.
        /// </summary>
        public List<KeyValuePair<Color, int>> ColorList
        {
            get
            {
                // Counts are read from the dictionary when the cache is built. The cache is
                // rebuilt only after construction or after a SortBy.
                if (m_aColorList == null)
                {
                    m_aColorList = new List<KeyValuePair<Color, int>>();
                    foreach (StatisticValue value in m_aData)
                    {
                        m_aColorList.Add(new KeyValuePair<Color, int>(value.Color, m_aColorDictionary[value.Color]));
                    }
                }
                return m_aColorList;
            }
        }

        public double MeanR
        {
            get { return m_dMeanR; }
        }

        public double MeanG
        {
            get { return m_dMeanG; }
        }

        public double MeanB
        {
            get { return m_dMeanB; }
        }

        public int MaxR
        {
            get { return m_nMaxR; }
        }

        public int MaxG
        {
            get { return m_nMaxG; }
        }

        public int MaxB
        {
            get { return m_nMaxB; }
        }
        #endregion

        #region Sorting
        /// <summary>
        /// Sorts Data and ColorList ascending by the given property; ColorCount sorts by the
        /// pixel count.
        /// </summary>
        public void SortBy(PROCESSING_MODE _mode)
        {
            if (_mode == PROCESSING_MODE.ColorCount)
            {
                // List.Sort is not stable, so colours with equal pixel counts can come out in any
                // order.
                m_aData.Sort((x, y) => m_aColorDictionary[x.Color].CompareTo(m_aColorDictionary[y.Color]));
            }
            else
            {
                m_aData.Sort(new ValueSorter(_mode));
            }
            // Clearing the cache makes the next ColorList call follow the new order of m_aData.
            m_aColorList = null;
        }

        /// <summary>
        /// Negative when the first value is smaller, zero when equal, positive otherwise;
        /// CompareA(3, 7) &lt; 0.
        /// </summary>
        public static int CompareA(int _nX, int _nY)
        {
            return _nX.CompareTo(_nY);
        }

        public static int CompareR(int _nX, int _nY)
        {
            return _nX.CompareTo(_nY);
        }

        public static int CompareG(int _nX, int _nY)
        {
            return _nX.CompareTo(_nY);
        }

        public static int CompareB(int _nX, int _nY)
        {
            return _nX.CompareTo(_nY);
        }

        public static int CompareColor(int _nX, int _nY)
        {
            return _nX.CompareTo(_nY);
        }

        public static int CompareMulRGB(int _nX, int _nY)
        {
            return _nX.CompareTo(_nY);
        }

        public static int CompareMulARGB(int _nX, int _nY)
        {
            return _nX.CompareTo(_nY);
        }

        public static int CompareSumRGB(int _nX, int _nY)
        {
            return _nX.CompareTo(_nY);
        }

        public static int CompareSumARGB(int _nX, int _nY)
        {
            return _nX.CompareTo(_nY);
        }

        /// <summary>
        /// float.CompareTo places NaN before every other value, so NaN inputs sort first.
        /// </summary>
        public static int CompareBrightness(float _fX, float _fY)
        {
            return _fX.CompareTo(_fY);
        }

        public static int CompareHue(float _fX, float _fY)
        {
            return _fX.CompareTo(_fY);
        }

        public static int CompareLuminance(float _fX, float _fY)
        {
            return _fX.CompareTo(_fY);
        }

        public static int CompareSaturation(float _fX, float _fY)
        {
            return _fX.CompareTo(_fY);
        }
        #endregion
    }
}
