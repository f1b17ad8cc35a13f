using System;

namespace LowLevelGraphics.Types.Interval
{
    /// <summary>
    /// Closed interval [Min, Max] of float values.
    /// </summary>
    public class FloatInterval
    {
        protected float m_Min;
        protected float m_Max;

        public FloatInterval(float _min, float _max)
        {
            m_Min = _min;
            m_Max = _max;
        }

        public float Min
        {
            get { return m_Min; }
            set { m_Min = value; }
        }

        public float Max
        {
            get { return m_Max; }
            set { m_Max = value; }
        }

        /// <summary>
        /// True if Min &lt;= _value &lt;= Max.
        /// </summary>
        public bool Contains(float _value)
        {
            return _value >= m_Min && _value <= m_Max;
        }
    }
}
