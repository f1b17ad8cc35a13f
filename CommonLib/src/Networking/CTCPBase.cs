using System;
using System.Text;

namespace CommonLib.Networking
{
	/// <summary>
	/// Provides a base class for all TCP-Connections.
	/// </summary>
	public abstract class CTCPBase
	{
        /// <summary>
        /// Defaults: a 512-byte buffer and the local machine on port 10000; the Buffer setter can
        /// swap in an array of any size.
        /// </summary>
        private byte[] m_aBuffer = new byte[512];
        private string m_sHost = "127.0.0.1";
        private int m_nPort = 10000;

        public CTCPBase()
        {
        }

        /// <summary>
        /// Buffer to store our captured data
        /// </summary>
		public byte[] Buffer
		{
			get { return m_aBuffer; }
			set { m_aBuffer = value; }
		}

        /// <summary>
        /// Convert a given string to a byte array
        /// </summary>
        /// <param name="sText">The string to convert</param>
        /// <returns>The converted byte[]</returns>
        public byte[] GetBytes(string sText)
        {
            // ASCII turns every character above 0x7F into '?', so non-ASCII text does not
            // round-trip.
            return Encoding.ASCII.GetBytes(sText);
        }

        /// <summary>
        /// Convert a given byte array to a string
        /// </summary>
        /// <param name="_aByte">The bvyte array to convert</param>
        /// <returns>The converted string</returns>
        public string GetString(byte[] _aByte)
        {
            // Decodes the whole array, so unfilled zero bytes at the end of Buffer come back as
            // '\0' characters.
            return Encoding.ASCII.GetString(_aByte);
        }

		public int Port
		{
			get { return m_nPort; }
			set { m_nPort = value; }
        }
        
        public string Host
        {
            get { return m_sHost;}
            set { m_sHost = value;}
        }
    }
}
