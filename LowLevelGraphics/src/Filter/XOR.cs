namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Filter that combines two images with a bitwise exclusive OR of the colour channels.
    /// </summary>
    public class XOR : ChannelTwoSourceFilter
    {
        public XOR() { }

        /// <summary>
        /// The exclusive OR of the channels, for example R 0x3C ^ 0x0F = 0x33; equal pixels give black.
        /// </summary>
        protected override int Combine(int _nValue1, int _nValue2)
        {
            return _nValue1 ^ _nValue2;
        }

        public override object Clone()
        {
            return new XOR(this);
        }
        #region Copy Constructor
        internal XOR(XOR _xor)
        {
        }
        #endregion
    }
}
