namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Filter that combines two images with a bitwise AND of the colour channels.
    /// </summary>
    public class And : ChannelTwoSourceFilter
    {
        public And() { }

        /// <summary>
        /// The logical AND of the channels, for example R 0x3C &amp; 0x0F = 0x0C.
        /// </summary>
        protected override int Combine(int _nValue1, int _nValue2)
        {
            return _nValue1 & _nValue2;
        }

        public override object Clone()
        {
            return new And(this);
        }
        #region Copy Constructor
        internal And(And _and)
        {
        }
        #endregion
    }
}
