using System;

namespace LowLevelGraphics.Types.Interval
{
    /// <summary>
    /// Closed interval [Min, Max] of int values.
    /// </summary>
    public class IntInterval
    {
        protected int m_Min;
        protected int m_Max;

        public IntInterval(int _min, int _max)
        {
            m_Min = _min;
            m_Max = _max;
        }

        public int Min
        {
            get { return m_Min; }
            set { m_Min = value; }
        }

        public int Max
        {
            get { return m_Max; }
            set { m_Max = value; }
        }

        /// <summary>
        /// True if Min &lt;= _value &lt;= Max.
        /// </summary>
        public bool Contains(int _value)
        {
            return _value >= m_Min && _value <= m_Max;
        }
    }
}
