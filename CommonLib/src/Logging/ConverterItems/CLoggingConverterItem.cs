/*
 * Base for converters that turn a byte array into display text. Each carries a caption, given
 * explicitly or defaulting to the runtime type name, which ToString also returns. The base Convert
 * gives an empty string, and CItemToText decodes the bytes as ASCII.
 */
using System;
using System.Text;

namespace CommonLib.Logging.ConverterItems
{
    public abstract class CLoggingConverterItem : ILoggingConverterItem
    {
        private string m_sCaption;

        

        public CLoggingConverterItem()
        {
            m_sCaption = string.Empty;
            // GetType returns the derived class, so a CItemToText built without a caption gets the
            // caption "CItemToText".
            this.m_sCaption = this.GetType().Name;
        }

        public CLoggingConverterItem(string _sCaption)
        {
            m_sCaption = string.Empty;
            m_sCaption = _sCaption;
        }

        public virtual string Convert(byte[] aByte)
        {
            return string.Empty;
        }

        public override string ToString()
        {
            return m_sCaption;
        }

        public string Caption
        {
            get { return m_sCaption; }
        }
    }

    public class CItemToText : CLoggingConverterItem
    {
        public CItemToText()
        {
          
        }

        public CItemToText(string _sCaption)
        : base(_sCaption)
        {

        }

        public override string Convert(byte[] aByte)
        {
            // ASCII decoding turns each byte above 127 into '?', and a null array throws.
            return System.Text.Encoding.ASCII.GetString(aByte);
        }
    }
}
