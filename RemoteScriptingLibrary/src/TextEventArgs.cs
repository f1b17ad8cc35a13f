/*
 * Wraps one text value, passed to the constructor and afterwards readable or replaceable through
 * Text, which ToString also returns.
 */
namespace RemoteScriptingLibrary
{
    public class TextEventArgs
    {
        /// <summary>
        /// The constructor overwrites this empty default with whatever it receives, including null.
        /// </summary>
        protected string m_sText = string.Empty;
        public TextEventArgs(string _sText)
        {
            m_sText = _sText;
        }
        public override string  ToString()
        {
            return m_sText;
        }
        /// <summary>
        /// Text attribute
        /// </summary>
        public string Text
        {
            get
            {
                return m_sText;
            }
            set
            {
                m_sText = value;
            }
        }
    }

}
