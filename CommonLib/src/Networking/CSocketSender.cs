/*
 * Sends ASCII text over TCP to the inherited Host and Port. The parameterless constructor connects
 * at once, and the bool constructor connects only when asked. Send connects when there is no
 * socket and reconnects a socket that is no longer connected. Errors go to debug output and are
 * not thrown.
 */
using System;
using System.Net.Sockets;
using CommonLib.Logging;
using System.Diagnostics;

namespace CommonLib.Networking
{
    public class CSocketSender : CP2PNetworking
    {
        public CSocketSender()
        {
            Connect();
        }
        public CSocketSender(bool _bConnect)
        {
            if (_bConnect)
            {
                Connect();
            }
        }

        public bool Connect()
        {
            bool bOk = false;
            try
            {
                m_Socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                m_Socket.Connect(Host, Port);
                bOk = true;
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.Message);
            }

            // The result comes from Connected, so a socket that was created but could not connect
            // stays set and the method returns false.
            if (m_Socket != null)
            {
                bOk = m_Socket.Connected;
            }

            return bOk;
        }

        public void Send(string sText)
        {
            try
            {
                if (m_Socket == null)
                {
                    Connect();
                }
                else if (m_Socket.Connected != true)
                {
                    // Reconnects the existing socket and does not create a new one.
                    m_Socket.Connect(Host, Port);
                }
                // If there is still no connection, the text is dropped without an error.
                if (m_Socket != null && m_Socket.Connected)
                    m_Socket.Send(GetBytes(sText));
            }
            catch (Exception e)
            {
                Debug.WriteLine(CDebugLog.GetExceptionMessage(e));
            }
        }

        public Socket Socket
        {
            get
            {
                return m_Socket;
            }
        }
    }
}
