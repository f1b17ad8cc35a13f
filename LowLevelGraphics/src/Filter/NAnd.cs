namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Filter that combines two images with a bitwise NAND of the colour channels.
    /// </summary>
    public class NAnd : ChannelTwoSourceFilter
    {
        public NAnd() { }

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            // Like OR: the image is combined with a clone of itself and the input is returned.
            Process((UnsafeBitmap)_bitmap.Clone(), _bitmap);
            return _bitmap;
        }

        /// <summary>
        /// The logical NAND of the channels: NOT(channel1 AND channel2).
        /// </summary>
        protected override int Combine(int _nValue1, int _nValue2)
        {
            return ~(_nValue1 & _nValue2) & 0xFF;
        }

        public override object Clone()
        {
            return new NAnd(this);
        }
        #region Copy Constructor
        internal NAnd(NAnd _nand)
        {
        }
        #endregion
    }
}
