using System;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Filter that adds two images channel by channel.
    /// </summary>
    public class Add : ChannelTwoSourceFilter
    {
        public Add() { }

        /// <summary>
        /// Adds the channels; sums above 255 are clipped to 255, for example 200 + 100 = 255.
        /// </summary>
        protected override int Combine(int _nValue1, int _nValue2)
        {
            return Math.Min(_nValue1 + _nValue2, 255);
        }

        public override object Clone()
        {
            return new Add(this);
        }
        #region Copy Constructor
        internal Add(Add _add)
        {
        }
        #endregion
    }
}
