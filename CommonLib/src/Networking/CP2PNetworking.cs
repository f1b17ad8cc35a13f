/*
 * Holds the settings shared by socket peers: a host and port with defaults, a 512-byte buffer, and
 * a protected socket for subclasses. Also converts between strings and ASCII bytes.
 */
using System;
using System.Text;
using System.Net.Sockets;
using CommonLib.Logging;

namespace CommonLib.Networking
{
    public class CP2PNetworking
    {
        protected Socket m_Socket = null;
        private byte[] m_aBuffer = new byte[512];
        private string m_sHost = "127.0.0.1";
        private int m_nPort = 10000;
        
        public CP2PNetworking()
        {
        }

        public byte[] Buffer
        {
            get { return m_aBuffer; }
            set { m_aBuffer = value; }
        }

        public byte[] GetBytes(string sText)
        {
            // Any character outside ASCII is encoded as '?'.
            return Encoding.ASCII.GetBytes(sText);    
        }

        public string GetString(byte[] _aByte)
        {
            // The whole array is decoded, so unused zero bytes of a buffer come back as '\0'
            // characters.
            return Encoding.ASCII.GetString(_aByte);  
        }

        public int Port
        {
            get { return m_nPort; }
            set { m_nPort = value; }
        }

        public string Host
        {
            get { return m_sHost; }
            set { m_sHost = value; }
        }
    }
}
