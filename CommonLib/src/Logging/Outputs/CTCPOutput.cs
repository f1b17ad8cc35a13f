/*
 * A log output that sends each message over TCP to a host and port, which default to the local
 * machine on port 10000.
 */
using System.Net.Sockets;
using System;
using CommonLib.Networking;
using System.Diagnostics;

namespace CommonLib.Logging.Outputs
{
    public class CTCPOutput : COutput
    {
        private int m_nPort = 10000;

        private string m_sHost = "127.0.0.1";

        public string Host
        {
            get { return m_sHost; }
            set { m_sHost = value; }
        }

        public CTCPOutput()
        {
        }

        public int Port
        {
            get { return m_nPort; }
            set { m_nPort = value; }
        }

        /// <summary>
        /// A new connection is opened and closed for every message. Any exception is written to the
        /// debug output and reported as false instead of being thrown to the caller.
        /// </summary>
        public override bool Write(string _sText)
        {
            try
            {
                CTCPClient oTCPClient = new CTCPClient();
                //Connection
                oTCPClient.Connect(this.m_sHost, this.Port);
                oTCPClient.Send(_sText);
                oTCPClient.Close();
                return true;
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.Message);
                return false;
            }
        }
    }
}
