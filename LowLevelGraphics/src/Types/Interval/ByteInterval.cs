using System;

namespace LowLevelGraphics.Types.Interval
{
    /// <summary>
    /// Closed interval [Min, Max] of byte values.
    /// </summary>
    public class ByteInterval
    {
        protected byte m_Min;
        protected byte m_Max;

        public ByteInterval(byte _min, byte _max)
        {
            m_Min = _min;
            m_Max = _max;
        }

        public byte Min
        {
            get { return m_Min; }
            set { m_Min = value; }
        }

        public byte Max
        {
            get { return m_Max; }
            set { m_Max = value; }
        }

        /// <summary>
        /// True if Min &lt;= _value &lt;= Max.
        /// </summary>
        public bool Contains(byte _value)
        {
            return _value >= m_Min && _value <= m_Max;
        }
    }
}
