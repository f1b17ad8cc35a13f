using System;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Filter that divides one image by another channel by channel (the inverse of Multiplizieren).
    /// </summary>
    public class Divide : ChannelTwoSourceFilter
    {
        public Divide() { }

        /// <summary>
        /// 255 * channel1 / channel2, clipped to 255; a zero divisor gives 255. For example 100 / 200 gives 127.
        /// </summary>
        protected override int Combine(int _nValue1, int _nValue2)
        {
            return _nValue2 == 0 ? 255 : Math.Min(255 * _nValue1 / _nValue2, 255);
        }

        public override object Clone()
        {
            return new Divide(this);
        }
        #region Copy Constructor
        internal Divide(Divide _divide)
        {
        }
        #endregion
    }
}
