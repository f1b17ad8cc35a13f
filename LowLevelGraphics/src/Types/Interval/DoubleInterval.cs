using System;

namespace LowLevelGraphics.Types.Interval
{
    /// <summary>
    /// Closed interval [Min, Max] of double values.
    /// </summary>
    public class DoubleInterval
    {
        protected double m_Min;
        protected double m_Max;

        public DoubleInterval(double _min, double _max)
        {
            m_Min = _min;
            m_Max = _max;
        }

        public double Min
        {
            get { return m_Min; }
            set { m_Min = value; }
        }

        public double Max
        {
            get { return m_Max; }
            set { m_Max = value; }
        }

        /// <summary>
        /// True if Min &lt;= _value &lt;= Max.
        /// </summary>
        public bool Contains(double _value)
        {
            return _value >= m_Min && _value <= m_Max;
        }
    }
}
