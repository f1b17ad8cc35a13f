using System;
using System.Net.Sockets;
using CommonLib.Networking;

namespace CommonLib.Logging
{
	public class CSocketOutput : COutput
	{
		#region Members
		private CSocketSender m_Sender = new CSocketSender();
		#endregion
		#region Implementation COutput
		/// <summary>
		/// Any send failure returns false instead of throwing.
		/// </summary>
		public override bool Write(string _sText)
		{
			try
			{
				// we cannot open the TCP client in ctor because it will throw an Exception when the server
				// is not ready yet.
				m_Sender.Send(_sText);
				return true;
			}
			catch(Exception e)
			{
				string sMessage = e.Message;
				return false;
			}
		}
		#endregion
	}
}
