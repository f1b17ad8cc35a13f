/*
 * Passes COutput text to a TextWriterTraceListener. Open swaps in a listener bound to a fixed file
 * name, Write adds each text as a line, and Close closes the current listener.
 */
using System.Diagnostics;
using CommonLib.Networking;
using CommonLib.Logging;

namespace CommonLib.Logging.Outputs
{
    public class CTraceWriterOutput : COutput
    {
        /// <summary>
        /// Until Open runs, writes go to a listener created without a target.
        /// </summary>
        TextWriterTraceListener m_TextWriterTraceListener = new TextWriterTraceListener();
        public override void Close()
        {
            m_TextWriterTraceListener.Close();
        }

        public override void Open()
        {
            m_TextWriterTraceListener = new TextWriterTraceListener("Test2.txt");
        }

        public override bool Write(string _sText)
        {
            m_TextWriterTraceListener.WriteLine(_sText);
            return true;
        }
    }
}
