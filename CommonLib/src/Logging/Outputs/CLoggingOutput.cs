namespace CommonLib.Logging.Outputs
{
    /// <summary>
    /// CLoggingOutput holds a reference to a debugging output
    /// </summary>
    public class CLoggingOutput
    {
        #region Fields
        /// <summary>
        /// Null until a caller assigns an output; the holder does not check for it.
        /// </summary>
        private COutput m_Output = null;
        #endregion
        #region Properties
        public COutput Output
        {
            get
            {
                return m_Output;
            }
            set
            {
                m_Output = value;
            }
        }
        #endregion
    }
}
