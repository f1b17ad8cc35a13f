/*
 * Logging converter that renders bytes as text. Each byte whose character is in the allowed set is
 * kept, and every other byte becomes a dot.
 */
using System;

namespace CommonLib.Logging.ConverterItems
{
    public class CItemToASCII : CLoggingConverterItem
    {
        private string m_sAllowed;
        private string m_sAllowedCharsPrivate = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789!§$%&/)=?ß,.-   _:;'*#+ @€";
        public CItemToASCII() : base()
        {
            m_sAllowed = m_sAllowedCharsPrivate;
        }
        public CItemToASCII(string _sCaption)
            : base(_sCaption)
        {
            m_sAllowed = m_sAllowedCharsPrivate;
        }

        public override string Convert(byte[] aByte)
        {
            string output = string.Empty;
            foreach (byte b in aByte)
            {
                // Each byte maps to the character with the same code, 0 to 255. For example, byte
                // 65 gives "A", while byte 10 is not allowed and gives ".".
                string temp = ((char)b).ToString();
                if (m_sAllowed.Contains(temp))
                {
                    output += temp;
                }
                else
                {
                    output += ".";
                }
            }
            return output;
        }
    }
}
