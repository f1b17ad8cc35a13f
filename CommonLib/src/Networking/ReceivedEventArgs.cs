/*
 * Event data that carries received text. The text is null when the parameterless constructor is
 * used.
 */
using System;

namespace CommonLib.Networking
{
	public class ReceivedEventArgs : EventArgs
	{
		private string m_sText = null;
		public ReceivedEventArgs()
		{
		}
		public ReceivedEventArgs(string _sText)
		{
			m_sText = _sText;
		}
		public string Text
		{
			get { return m_sText; }
			set { m_sText = value; }
		}
	}
}
