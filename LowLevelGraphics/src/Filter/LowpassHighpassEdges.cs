/*
 * Chains a Lowpass and a Highpass as one macro filter, adding them to FilterList in that order in
 * the constructor. The four properties read and write the Weight and Z of those same instances, so
 * settings changed after construction affect the filters held in the list.
 */
using UPixel = LowLevelGraphics.Pixel;
using LowLevelGraphics.Extensions;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Two step filter.  Source Doc
    /// </summary>
    public class LowpassHighpassEdges : MacroFilter
    {
        #region members
        protected Lowpass m_Lowpass = new Lowpass();
        protected Highpass m_Highpass = new Highpass();
        #endregion
        public LowpassHighpassEdges()
        {
            this.FilterList.Add(m_Lowpass);
            this.FilterList.Add(m_Highpass);
        }
        #region lowpass accessors
        public int LowpassWeight
        {
            get { return m_Lowpass.Weight; }
            set { m_Lowpass.Weight = value; }
        }
        public int LowpassZ
        {
            get { return m_Lowpass.Z; }
            set { m_Lowpass.Z = value; }
        }
        #endregion
        #region highpass accessors
        public int HighpassWeight
        {
            get { return m_Highpass.Weight; }
            set { m_Highpass.Weight = value; }
        }
        public int HighpassZ
        {
            get { return m_Highpass.Z; }
            set { m_Highpass.Z = value; }
        }
        #endregion
    }
}
