/*
 * Sends each log message as text over TCP to Host and Port, opening and closing a new connection
 * for every call and returning false on any failure.
 */
using System;
using CommonLib.Networking;
using System.Net.Sockets;
using System.Diagnostics;

namespace CommonLib.Logging
{
	/// <summary>
	/// Logging output over TCP.
	/// </summary>
	public class CTCPOutput : COutput
	{
		private int m_nPort = 10000;
		private string m_sHost = "127.0.0.1";

		#region Implementation COutput
		public override bool Write(string _sText)
		{
			try
			{
				CTCPClient tcpclient = new CTCPClient();
				// Host is parsed as an IP address, so a host name throws here and Write returns
				// false.
				tcpclient.Connect(m_sHost, Port);
				tcpclient.Send(_sText);
				tcpclient.Close();
				return true;
			}
			catch (Exception ex)
			{
				Debug.WriteLine(ex.Message);
				return false;
			}
		}
		#endregion
		#region Properties
		public string Host
		{
			get { return m_sHost; }
			set { m_sHost = value; }
		}
		public int Port
		{
			get { return m_nPort; }
			set { m_nPort = value; }
		}
		#endregion
	}
}
