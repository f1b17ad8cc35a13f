/*
 * A threshold filter that stores a population threshold, an intensity threshold and a window size,
 * each exposed as a property and starting at 0. Execute passes the bitmap on to the base class
 * implementation. Clone copies the three stored values through the internal constructor.
 */
namespace LowLevelGraphics.Filter
{
    public class PopulationThreshold : BaseForeBackgroundColorFilter
    {
        protected int m_nPopulationThreshold = 0;
        protected int m_nIntensityThreshold = 0;

        protected int m_nWindowSize = 0;

        public PopulationThreshold()
        {
        }

        /// <summary>
        /// Only the three values of this class are copied. The neighbour option and the colors of
        /// the copy keep the defaults of BaseForeBackgroundColorFilter.
        /// </summary>
        internal PopulationThreshold(PopulationThreshold _populationThreshold)
        {
            m_nPopulationThreshold = _populationThreshold.m_nPopulationThreshold;
            m_nIntensityThreshold = _populationThreshold.m_nIntensityThreshold;
            m_nWindowSize = _populationThreshold.m_nWindowSize;
        }

        public int ThresholdOfPopulation
        {
            get { return m_nPopulationThreshold; }
            set { m_nPopulationThreshold = value; }
        }

        public int IntensityThreshold
        {
            get { return m_nIntensityThreshold; }
            set { m_nIntensityThreshold = value; }
        }

        public int WindowSize
        {
            get { return m_nWindowSize; }
            set { m_nWindowSize = value; }
        }

        #region IImageFilter Members

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            // Whatever BaseImageFilter.Execute returns is returned unchanged.
            return base.Execute(_bitmap);
        }

        #endregion

        #region ICloneable Members

        public override object Clone()
        {
            return new PopulationThreshold(this);
        }

        #endregion
    }
}
