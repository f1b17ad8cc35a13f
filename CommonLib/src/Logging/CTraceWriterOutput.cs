/*
 * Writes each message as a line through a TextWriterTraceListener. Open replaces the field's
 * initial listener with one writing to a fixed file name, and Close closes whichever listener is
 * current.
 */
using System.Diagnostics;

namespace CommonLib.Logging
{
    public class CTraceWriterOutput : COutput
	{
		TextWriterTraceListener m_TextWriterTraceListener = new TextWriterTraceListener();

		public override void Open()
		{
			m_TextWriterTraceListener = new TextWriterTraceListener("Test2.txt");
		}

		public override void Close()
		{
			m_TextWriterTraceListener.Close();
		}

		public override bool Write(string _sText)
		{
			m_TextWriterTraceListener.WriteLine(_sText);
			return true;
		}
	}
}
