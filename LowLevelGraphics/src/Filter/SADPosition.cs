namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// One template-matching hit: the row and column where it was found and its sum of absolute
    /// differences (SAD).
    /// </summary>
    public class SADPosition
    {
        #region Members
        protected int m_nBestRow = 0;
        protected int m_nBestCol = 0;
        protected int m_nBestSAD = 0;
        #endregion

        public SADPosition()
        {
        }

        #region Properties
        public int BestRow
        {
            get { return m_nBestRow; }
            set { m_nBestRow = value; }
        }

        public int BestCol
        {
            get { return m_nBestCol; }
            set { m_nBestCol = value; }
        }

        public int BestSAD
        {
            get { return m_nBestSAD; }
            set { m_nBestSAD = value; }
        }
        #endregion
    }
}
