using System;
using System.Collections.Generic;
using System.Linq;
using System.IO.Ports;
using System.Windows.Forms;

namespace RemoteScriptingLibrary
{
/// <summary>
/// Allows for serial port communication (receiving and sending)
/// </summary>
    public class SerialDevice
    {
        /// <summary>
        /// Default constructor. Not implemented as this class is for serial devices only.
        /// </summary>
        private SerialDevice()
        {
        }
        /// <summary>
        /// Serial port used to communicate with the device.
        /// </summary>
        public static SerialPort serialPort1 = new
          SerialPort("COM2", 115200, Parity.None, 8, StopBits.One);

        /// <summary>
        /// Static form that dispalys consol contents.
        /// Set m_bAppend to true to specify that return data is appended on the display.
        /// </summary>
        private static Form form = new Form();
        /// <summary>
        /// Flag to indicate if return text will be appended.
        /// </summary>
        public static bool m_bAppend = true;
        private static string m_sText = string.Empty;

        /// <summary>
        /// Tag a string or strings to the device.
        /// </summary>
        /// <remarks>
        /// Multiple strings will be appended with end of line (CR/LF)
        /// </remarks>
        public static string Serial(params string[] _sText)
        {
            return Serial(true, _sText); // default for no return flag to true
        }

        /// <summary>
        /// Tag a string or strings to the device.
        /// </summary>
        /// <remarks>
        /// Multiple strings will be appended with end of line (CR/LF) indicator.
        /// Specify if the string(s) must be terminated with CR/LF characters.
        /// </remarks>
        public static string Serial(bool _bIncludeReturn, params string[] _sText)
        {
            // Clears replies left from the previous call, so the returned text holds only what
            // arrives during this call.
            lock (myReceivedLines) myReceivedLines.Clear();
            // Removing the handler before adding it keeps exactly one subscription across repeated
            // calls; without the removal each call would add another handler and every chunk would
            // be stored once more per call.
            serialPort1.DataReceived -= new
              SerialDataReceivedEventHandler(serialPort1_DataReceived);
            serialPort1.DataReceived += new
              SerialDataReceivedEventHandler(serialPort1_DataReceived);
            // Opens the shared port for this call only; it is closed again at the end, so opening
            // twice without that close would throw.
            serialPort1.Open();

            // Blocks the calling thread while writing and waiting; replies are collected meanwhile
            // by the receive handler on another thread.
            string strReceived = ReceiveReturnText(_bIncludeReturn, _sText);
            // The user may have closed the console window, which disposes it, so a fresh form is
            // made before its properties are set.
            if (form.IsDisposed) form = new Form();
            form.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            form.TopMost = true;
            if (m_bAppend)
            {
                // In append mode each reply is followed by a blank line, e.g. "OK" then "READY"
                // shows as "OK", blank, "READY", blank.
                m_sText = m_sText + strReceived + Environment.NewLine + Environment.NewLine;
            }
            else
            {
                m_sText = strReceived;
            }
            TextBox tb = CreateForm();
            ScrollToEnd(tb);
            // The port is closed after the display is updated, so data arriving later is not
            // captured for this call.
            serialPort1.Close();
            return strReceived;
        }

        /// <summary>
        /// Send serial data and wait for response.
        ///  Return the result as a string.
        /// </summary>
        private static string ReceiveReturnText(bool _bIncludeReturn, string[] _sText)
        {
            foreach (string s in _sText)
            {
                string sItem = s;
                // Each string is sent separately, so with the flag set every string ends with its
                // own line break.
                if (_bIncludeReturn) sItem += Environment.NewLine; // add return character
                serialPort1.Write(sItem);
                // A short pause between writes; a call with N strings waits 50*N ms plus 300 ms
                // before reading.
                System.Threading.Thread.Sleep(50);
            }
            System.Threading.Thread.Sleep(300); // give device time to respond. Adust this if needed.
            // Only the chunks that arrived before the wait ended are joined; an empty string means
            // no reply in time.
            string strJoin;
            lock (myReceivedLines) strJoin = string.Join("", myReceivedLines);
            return strJoin;
        }

        /// <summary>
        /// Static method to scroll to the bottom of the textbox.
        /// </summary>
        /// <param name="tb"></param>
        private static void ScrollToEnd(TextBox tb)
        {
            tb.SelectionStart = tb.Text.Length;
            tb.ScrollToCaret();
            tb.Refresh();
        }

        /// <summary>
        /// Create and show the form box.
        /// </summary>
        /// <returns></returns>
        private static TextBox CreateForm()
        {
            TextBox tb = new TextBox();
            tb.Text = m_sText;
            // Checked again here because this method replaces the form itself if it was disposed.
            if (form.IsDisposed) form = new Form();
            tb.Multiline = true;
            tb.Dock = DockStyle.Fill;
            // A new text box is added to the form on every call and brought in front of earlier ones.
            tb.Parent = form;
            tb.BringToFront();
            tb.ScrollBars = ScrollBars.Both;
            if (!form.Visible) form.Show();
            return tb;
        }

        /// <summary>
        /// Data received from the device.
        /// </summary>
        static List<string> myReceivedLines = new List<string>();
        /// <summary>
        /// Callback to Receive serial data from the device.
        /// </summary>
        private static void serialPort1_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            SerialPort sp = (SerialPort)sender;
            // Runs on a port worker thread, so adding to the list is locked against the join on the
            // calling thread.
            int i = serialPort1.BytesToRead;
            string sData = serialPort1.ReadExisting();
            lock (myReceivedLines) myReceivedLines.Add(sData);
            if (i < serialPort1.DataBits)
            {
            }
        }
    }
}
