using System;
using System.Windows.Forms;
using System.Drawing;

namespace LowLevelGraphics.Histograms
{
    /// <summary>
    /// Defines the class for <b>image histograms</b> and all nessasary calculation methodes
    /// </summary>
    ///
    /// <remarks>Histograms are calculated from images.</remarks>
    ///
    public class Histogram
    {
        /// <summary> Channel 1 Bincount</summary>
        private int m_nBinCount1;

        /// <summary> Channel 2 Bincount</summary>
        private int m_nBinCount2;

        /// <summary> Channel 3 Bincount</summary>
        private int m_nBinCount3;

        /// <summary> Histogram Data</summary>
        protected float[] m_aData = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public Histogram(int _nBinCount)
        {
        }

        /// <summary>
        /// Constructs and calculates a new histogram from a image.
        /// </summary>
        ///
        /// <param name="_nBinCount">Tells how many cells should be in this histogram</param>
        /// <param name="_bitmap">Image source you want to calculate the histogram from.</param>
        ///
        public Histogram(int _nBinCount, UnsafeBitmap _bitmap)
        : this(_nBinCount, _bitmap, new Rectangle(0, 0, _bitmap.Width, _bitmap.Height), 1, 1)
        {
        }

        /// <summary>
        /// Constructs and calculates a new histogram from a image.
        /// </summary>
        ///
        /// <param name="_bitmap">Image source you want to calculate the histogram from.</param>
        ///
        public Histogram(UnsafeBitmap _bitmap)
        : this(_bitmap, 1, 1)
        {
        }

        /// <summary>
        /// Constructs and calculates a new histogram from a image.
        /// </summary>
        ///
        /// <param name="_bitmap">Image source you want to calculate the histogram from.</param>
        ///
        public Histogram(UnsafeBitmap _bitmap, int nXStep, int nYStep)
        : this(10, _bitmap, new Rectangle(0, 0, _bitmap.Width, _bitmap.Height), nXStep, nYStep)
        {
        }
        
        /// <summary>
        /// Constructs and calculates a new histogram from a image.
        /// </summary>
        ///
        /// <param name="_bitmap">Image Bitmap, source you want to calcualte the histogram from.</param>
        /// <param name="_rect">Image Region, that indicates the range from the slice of the image.</param>
        /// <param name="_nBinCount">Cell Count of the histogram</param>
        /// <param name="_nXStep">Area per Step in Pixels in X Axis</param>
        /// <param name="_nYStep">Area per Step in Pixels in Y Axis</param>
        public Histogram(int _nBinCount, UnsafeBitmap _bitmap, Rectangle _rect, int _nXStep, int _nYStep)
        {
            // This array is replaced in Create by one sized to the product of all three bin
            // counts; _rect and the step values are not used when counting.
            m_aData = new float[_nBinCount];
            m_nBinCount1 = m_nBinCount2 = m_nBinCount3 = _nBinCount;
            Create(_bitmap, _nBinCount, _nBinCount, _nBinCount);
        }

        /// <summary>
        /// Bincount of the first Color Channel
        /// </summary>
        public int BinCount1
        {
            get { return m_nBinCount1; }
            set { m_nBinCount1 = value; }
        }

        /// <summary>
        /// Bincount of the second Color Channel
        /// </summary>
        public int BinCount2
        {
            get { return m_nBinCount2; }
            set { m_nBinCount2 = value; }
        }

        /// <summary>
        /// Bincount of the third Color Channel
        /// </summary>
        public int BinCount3
        {
            get { return m_nBinCount3; }
            set { m_nBinCount3 = value; }
        }

        /// <summary>
        /// Access to the histogram value /probability in the specified grid position.
        /// </summary>
        /// <param name="_nIndex">Index of the Bin</param>
        /// <returns>n-th bin of the histogram array.</returns>
        public float this[int _nIndex]
        {
            get { return m_aData[_nIndex]; }
        }

        /// <summary>
        /// Calculates the mean value of the histogram by adding all values
        /// </summary>
        /// <returns>Mean value</returns>
        public float FindMean()
        {
            float total = 0.0f;
            for (int i = 0; i < m_aData.Length; ++i)
            {
                total += m_aData[i];
            }
            // return mean
            return total / (float)m_aData.Length;
        }

        /// <summary>
        /// Access to the entire histogram data
        /// </summary>
        public float[] Data
        {
            get { return m_aData; }
        }

        /// <summary>Divides every bin by the given total.</summary>
        public virtual void Normalize(float total)
        {
            for (int i = 0; i < m_aData.Length; ++i)
            {
                m_aData[i] = m_aData[i] / (float)total;
            }
        }

        /// <summary>Creates the histogram.</summary>
        ///
        /// <param name="bmp">The source bitmap.</param>
        /// <param name="numBinsCh1">Number of bins in the first channel.</param>
        /// <param name="numBinsCh2">Number of bins in the second channel.</param>
        /// <param name="numBinsCh3">Number of bins in the third channel.</param>
        protected virtual void Create(UnsafeBitmap bmp, int numBinsCh1, int numBinsCh2, int numBinsCh3)
        {
            // One bin per combination of channel bins: 10 bins each gives 1000 cells.
            int totalBins = numBinsCh1 * numBinsCh2 * numBinsCh3;
            m_aData = new float[totalBins];

            float totalPixels = 0;
            int index = 0;

            UnsafeBitmap b = bmp;
            Color pixel = Color.Transparent;

            //loop over image contents and count bin values
            int height = b.Height;
            int width = b.Width;
            for (int y = 0; y < height; ++y)
            {
                for (int x = 0; x < width; ++x)
                {
                    pixel = b[x, y];
                    index = this.GetSingleBinIndex(numBinsCh1, numBinsCh2, numBinsCh3, pixel);
                    this.Data[index]++;
                    totalPixels++;
                }
            }

            //Normalize to total pixel count
            if (totalPixels > 0)
                this.Normalize((float)totalPixels);
        }

        /// <summary>
        /// LLG Internal: Calculates the bin index position.
        /// </summary>
        public int GetSingleBinIndex(int binCount1, int binCount2, int binCount3, Color pixel)
        {
            int index = 0;
            int i = this.GetBinIndex(binCount1, pixel.R, 255.0f);
            int j = this.GetBinIndex(binCount2, pixel.G, 255.0f);
            int k = this.GetBinIndex(binCount3, pixel.B, 255.0f);

            // Flattens the three bin indices with red varying fastest: with 10 bins each, (i, j,
            // k) = (2, 3, 4) gives 2 + 30 + 400 = 432.
            index = i + j * binCount1 + k * binCount1 * binCount2;
            return index;
        }

        /// <summary>
        /// Calculates the bin index position.
        /// </summary>
        ///
        /// <param name="_nBinCount">Amount of bins this histogram should have.</param>
        /// <param name="_nColorValue">Color Value you want to calculate the bincount from. (e.g. A Pixel Value)</param>
        /// <param name="_fMaxValue">The maximum bin value.</param>
        ///
        public int GetBinIndex(int _nBinCount, float _nColorValue, float _fMaxValue)
        {
            // Scales 0..255 to 0..binCount. A value of 255 gives exactly binCount, so it is
            // clamped into the last bin.
            int i = (int)(_nColorValue * (float)_nBinCount / _fMaxValue);
            if (i >= _nBinCount)
                i = _nBinCount - 1;

            return i;
        }

        /// <summary>
        /// LLG Internal: Draw the histogram.
        /// </summary>
        ///
        protected void Draw(int _nHeight, int _nWidth, PaintEventArgs e, Color color, int binRange)
        {
            Pen p = new Pen(color, 1.0f);
            SolidBrush brush = new SolidBrush(color);

            //sort to find maximum
            float[] temp = new float[Data.Length];
            Array.Copy(Data, temp, Data.Length);
            Array.Sort(temp);

            float high = temp[temp.Length - 1];
            // Scales the tallest bar to the full height. If every bin is zero, 0/0 gives NaN and
            // the ratio falls back to 1; nothing is drawn in that case anyway.
            float ratio = (float)_nHeight / (float)high;
            if (float.IsNaN(ratio))
                ratio = 1.0f;

            // Two pixels on each side are left free, and the remaining width is shared equally
            // among the bins.
            float width = (_nWidth - 4) / (float)Data.Length;

            for (int i = 0; i < Data.Length; i++)
            {
                if (Data[i] > 0)
                {
                    //draw the outline rect
                    e.Graphics.DrawRectangle(p, i * width, _nHeight - Data[i] * ratio, width, Data[i] * ratio);
                    e.Graphics.FillRectangle(brush, i * width, _nHeight - Data[i] * ratio, width, Data[i] * ratio);
                }
            }
        }

        /// <summary>
        /// Calculates the similarity between two histograms by calculating the Bhattacharyya coefficient
        /// </summary>
        ///
        public static float Bhattacharyya(Histogram _histogram1, Histogram _histogram2)
        {
            // Sum of sqrt(p * q) over the bins. For two normalized histograms this is 1 when they
            // are identical and 0 when they share no bins. Both histograms must have at least as
            // many bins as the first.
            double bcoeff = 0;
            float total = 0;

            for (int i = 0; i < _histogram1.Data.Length; ++i)
            {
                bcoeff += Math.Sqrt((double)_histogram1.Data[i] * _histogram2.Data[i]);
                total += _histogram1.Data[i];
            }

            return (float)bcoeff;
        }

        /// <summary>
        /// Returns the histogram array count
        /// </summary>
        public int Count
        {
            get { return m_aData.Length; }
        }
    }
}
