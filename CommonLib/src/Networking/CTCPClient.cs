/*
 * TCP client that connects to the Host and Port from CTCPBase, lazily on the first Send if needed,
 * and writes ASCII text.
 */
using System;
using System.Text;
using System.Net.Sockets;
using System.Net;
using System.Diagnostics;

namespace CommonLib.Networking
{
	public class CTCPClient : CTCPBase
	{
		#region Methods
		public void Connect()
		{
			// A failed connect is only written to the debug output, so the next GetStream call
			// throws because the client is not connected.
			try
			{
				m_TcpClient.Connect(IPAddress.Parse(Host), Port);
			}
			catch (Exception e)
			{
				Debug.WriteLine(e.Message);
			}
			return;
		}
		public void Connect(string _sIP, int _nPort)
		{
			// Unlike the parameterless overload, this one lets exceptions propagate.
			m_TcpClient.Connect(IPAddress.Parse(_sIP), _nPort);
		}
		public bool Connected
		{
			get { return m_TcpClient.Connected; }
		}
		public void Send(string sText)
		{
			if (!m_TcpClient.Connected)
			{
				Connect();
			}
			// ASCII encoding turns each char into one byte, and characters above 127 become '?'.
			m_TcpClient.GetStream().Write(System.Text.Encoding.ASCII.GetBytes(sText), 0, sText.Length);
		}
		public void Close()
		{
			m_TcpClient.Close();
		}
		#endregion
		#region Members
		private System.Net.Sockets.TcpClient m_TcpClient = new System.Net.Sockets.TcpClient();
		#endregion
	}
}
