namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Low-pass 3x3 filter in place: the neighbours weigh 1 and the centre Weight; the sum is divided by Weight + 8 (so flat areas keep their value) and Z is added. A Weight of -8 leaves the image unchanged.
    /// </summary>
    public class Lowpass : BaseImageFilter
    {
        #region members
        protected int m_nWeight = 1;
        protected int m_nZ = 0;
        #endregion

        #region construction
        public Lowpass()
        {
        }

        internal Lowpass(Lowpass _lowpass)
        {
            m_nWeight = _lowpass.m_nWeight;
            m_nZ = _lowpass.m_nZ;
        }
        #endregion

        #region properties
        public int Weight
        {
            get { return m_nWeight; }
            set { m_nWeight = value; }
        }

        public int Z
        {
            get { return m_nZ; }
            set { m_nZ = value; }
        }
        #endregion

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            CConvMatrix matrix = new CConvMatrix(1);
            matrix.Pixel = m_nWeight;
            matrix.Factor = m_nWeight + 8;
            matrix.Offset = m_nZ;
            return new Convolution3x3(matrix).Execute(_bitmap);
        }

        public override object Clone()
        {
            return new Lowpass(this);
        }
    }
}
