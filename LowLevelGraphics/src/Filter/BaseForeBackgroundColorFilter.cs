/*
 * Holds the settings shared by filters that paint pixels in a foreground or a background color:
 * the neighbourhood option, the two colors (black background and white foreground by default), and
 * a gradient and constant pair. The neighbourhood option is the key for
 * environmentPointResolverMap.
 */
using System.Collections.Generic;
using System.Drawing;

namespace LowLevelGraphics.Filter
{
    public abstract class BaseForeBackgroundColorFilter : BaseImageFilter,
        IBaseForeBackgroundColorFilter, INeigbourFilter
    {
        /// <summary>
        /// Maps the neighbourhood option to the point list Definitions holds for it. Only EIGHT and
        /// FOUR have entries, so an indexer lookup with any other NEIGHBOUR value throws
        /// KeyNotFoundException.
        /// </summary>
        protected Dictionary<NEIGHBOUR, List<Point>> environmentPointResolverMap = new Dictionary<NEIGHBOUR, List<Point>>
            {
                {NEIGHBOUR.EIGHT, Definitions.EnvironmentPointListClockwise},
                {NEIGHBOUR.FOUR, Definitions.EnvironmentPointList4Clockwise}
            };

        protected NEIGHBOUR m_NeighbourOption = NEIGHBOUR.EIGHT;
        protected Color m_ColorBackground = Definitions.Black;
        protected Color m_ColorForeground = Definitions.White;
        protected double m_dGradient = 1;
        protected double m_dConstant = 0;

        public BaseForeBackgroundColorFilter()
        {
        }

        #region INeigbourFilter Members

        public NEIGHBOUR Neighbour
        {
            get { return m_NeighbourOption; }
            set { m_NeighbourOption = (NEIGHBOUR)value; }
        }

        #endregion

        #region IForeBackgroundColorFilter Members

        public Color BackgroundColor
        {
            get { return m_ColorBackground; }
            set { m_ColorBackground = value; }
        }

        public Color Foreground
        {
            get { return m_ColorForeground; }
            set { m_ColorForeground = value; }
        }

        #endregion
    }
}
