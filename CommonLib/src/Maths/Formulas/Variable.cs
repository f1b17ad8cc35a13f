/*
 * Pairs a name with a value, storing a missing or blank value as the double 0.0.
 */
namespace CommonLib.Maths.Formulas
{
    /// <summary>
    /// Container for variables names and their values.
    /// </summary>
    public class Variable
    {
        #region Fields

        private string m_sName = string.Empty;

        private object m_oValue = null;

        public object Value
        {
            get { return m_oValue; }
            set 
            {
                m_oValue = value;
                // Any value whose ToString is empty becomes 0.0, not only null or an empty string,
                // so Value never returns null.
                if (m_oValue == null || m_oValue.ToString() == string.Empty)
                {
                    m_oValue = 0.0;
                }
            }
        }

        public string Name
        {
            get { return m_sName; }
            set { m_sName = value; }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="_sName">Name of the variable.</param>
        /// <param name="_oValue">Value for this variable.</param>
        public Variable(string _sName, object _oValue)
        {
            m_sName = _sName;
            // The value goes through the property so the constructor applies the same 0.0
            // substitution.
            Value = _oValue;
        }

        #endregion Constructors

        public override string ToString()
        {
            // Formats as "name : value". For example, a variable named rate built with a null
            // value gives "rate : 0".
            return this.m_sName + " : " + this.m_oValue.ToString();
        }
    }
}
