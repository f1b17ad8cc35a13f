/*
 * Accepts TCP connections on Host and Port in a separate thread and raises Received with the ASCII
 * text of each connection's first read. StartListening must be called once to start that thread,
 * and the loop never returns.
 */
using System;
using System.Text;
using System.Threading;

namespace CommonLib.Networking
{
	public class CTCPListener : CTCPBase
	{
		#region Members
		private System.Net.Sockets.TcpListener m_Listener = null;
		private Thread m_Thread = null;
		#endregion
		#region Events
		/// <summary>
		/// A public delegate field rather than an event, so any caller can overwrite it or invoke
		/// it.
		/// </summary>
		public EventHandler Received = null;
		#endregion
		#region Constructors
		public CTCPListener()
		{
			m_Listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Parse(Host), Port);
			m_Thread = new Thread (new ThreadStart(this.Receive));
		}
		#endregion
		#region Methods
		public void StartListening()
		{
			m_Thread.Start();
		}
		public void Receive()
		{
			m_Listener.Start();

			while (true)
			{
				System.Diagnostics.Debug.WriteLine("Receive läuft...");
				try
				{
					// Each connection gets one Receive of up to 4096 bytes, and then the using
					// block closes the socket.
					using (System.Net.Sockets.Socket soc = m_Listener.AcceptSocket())
					{
					byte[] b = new byte[4096];
					int k = soc.Receive(b);
					System.Diagnostics.Debug.WriteLine(k);
					if (k != 0)
					{
						if (Received != null)
						{
							// The handler runs on the listener thread, so UI handlers must marshal
							// back to the UI thread themselves.
							Received(this, new ReceivedEventArgs(System.Text.Encoding.ASCII.GetString(b, 0, k)));
						}
					}
					}
				}
				catch(Exception exc)
				{
					// Errors from accepting or receiving are logged, and the loop keeps listening.
					System.Diagnostics.Debug.WriteLine(exc.Message);
				}
			}
		}
		#endregion
	}
}
