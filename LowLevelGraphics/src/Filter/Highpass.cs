namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// High-pass 3x3 filter in place: the neighbours weigh -1 and the centre Weight; Z is added. With the default Weight of 8 the kernel sums to 0, so flat areas become Z and edges stand out.
    /// </summary>
    public class Highpass : BaseImageFilter
    {
        #region members
        protected int m_nWeight = 8;
        protected int m_nZ = 0;
        #endregion

        #region construction
        public Highpass()
        {
        }

        internal Highpass(Highpass _highpass)
        {
            m_nWeight = _highpass.m_nWeight;
            m_nZ = _highpass.m_nZ;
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
            CConvMatrix matrix = new CConvMatrix(-1);
            matrix.Pixel = m_nWeight;
            matrix.Factor = 1;
            matrix.Offset = m_nZ;
            return new Convolution3x3(matrix).Execute(_bitmap);
        }

        public override object Clone()
        {
            return new Highpass(this);
        }
    }
}
