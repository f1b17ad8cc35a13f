/*
 * Listens on Port on all interfaces from a thread started by the constructor, and keeps the first
 * accepted socket for Receive.
 */
using System;
using System.Net.Sockets;
using System.Net;
using System.Threading;

namespace CommonLib.Networking
{
	public class CSocketReceiver : CP2PNetworking
	{
		private TcpListener	m_Listener	= null;
		private Thread		m_Thread	= null;

		public CSocketReceiver()
		{
			m_Thread = new Thread(new ThreadStart(this.Receiver));
			m_Thread.Start();
		}

		public void Receiver()
		{
			m_Listener = new TcpListener(IPAddress.Any, Port);
			m_Listener.Start();
			// Polls every millisecond until a connection is waiting, so AcceptSocket returns
			// immediately.
			while (!m_Listener.Pending())
				Thread.Sleep(1);
			m_Socket = m_Listener.AcceptSocket();
		}
		public Byte[] Receive()
		{
			Byte[] data = new Byte[Buffer.Length];

			// Until the thread accepts a connection, m_Socket is null and a zeroed buffer of
			// Buffer.Length bytes is returned.
			if (null != m_Socket)
			{
				int iLen = m_Socket.Receive(data);
			}
			return data;
		}
		public TcpListener TcpListener
		{
			get { return m_Listener; }
		}
	}
}
