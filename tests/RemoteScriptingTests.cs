/*
 * Tests RemoteScriptingLibrary helpers: reflection listings, HTTP and raw-socket fetches, a tray
 * balloon and a serial exchange. The network tests share StartHttpServer, which listens on a free
 * loopback port and answers each connection with a body echoing the requested path, so each test
 * can predict the page exactly. The serial test starts an external process, waits for its first
 * output line before the library opens the port, and afterwards kills the process and deletes the
 * COM2 file in the working directory.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using RemoteScriptingLibrary;
using Xunit;

namespace Tests
{
    public class RemoteScriptingTests
    {
        /// <summary>
        /// Serves one HTTP request on 127.0.0.1 per accepted connection: the body names the
        /// requested path; the declared Content-Length is _nDeclaredLength, or the body length.
        /// </summary>
        static int StartHttpServer(int _nConnections, int _nDeclaredLength = -1)
        {
            // Port 0 lets the system pick a free port, read back after Start, so tests running in
            // parallel do not collide.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            new Thread(() =>
            {
                for (int i = 0; i < _nConnections; i++)
                    using (TcpClient client = listener.AcceptTcpClient())
                    {
                        NetworkStream stream = client.GetStream();
                        byte[] aBuffer = new byte[4096];
                        // Only the first Read is parsed; the second space-separated token is the
                        // request target, e.g. "GET /page.html HTTP/1.1" gives "/page.html".
                        string sRequest = Encoding.ASCII.GetString(aBuffer, 0, stream.Read(aBuffer, 0, aBuffer.Length));
                        string sBody = "you asked for " + sRequest.Split(' ')[1];
                        // With _nDeclaredLength 200000 the header announces far more than the
                        // 23-character body "you asked for /big.html", which
                        // RetrieveDataSkipsLargePages relies on.
                        string sResponse = "HTTP/1.0 200 OK\r\nContent-Length: " + (_nDeclaredLength < 0 ? sBody.Length : _nDeclaredLength) + "\r\nConnection: close\r\n\r\n" + sBody;
                        byte[] aResponse = Encoding.ASCII.GetBytes(sResponse);
                        stream.Write(aResponse, 0, aResponse.Length);
                    }
                // Stops listening after the given number of connections; the thread is background
                // so a test that never connects does not keep the process alive.
                listener.Stop();
            }) { IsBackground = true }.Start();
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        [Fact]
        public void GetCommandsFromTypeListsParameterCounts()
        {
            var commands = AssemblyHelper.GetCommandsFromType(typeof(StringBuilder));
            // The expected sequences show each distinct parameter count listed once per method
            // name, even where several overloads share it.
            Assert.Equal(new[] { 1, 2, 3 }, commands["Append"].OrderBy(n => n));
            Assert.Equal(new[] { 0, 2 }, commands["ToString"].OrderBy(n => n));
        }

        [Fact]
        public void PrintMethodInfoDescribesMethods()
        {
            string sText = AssemblyHelper.PrintMethodInfo(typeof(string).GetMethod("IsNullOrEmpty"), null, typeof(string).GetMethod("Trim", Type.EmptyTypes));
            // Expected format: a "Static" prefix where it applies, the return type, tab-indented
            // parameters or "No Parameters", and a blank line between methods; the null argument
            // adds no entry.
            Assert.Equal("Static Method: IsNullOrEmpty\n\tReturns System.Boolean\n\tParameter List:\n\t\tSystem.String value\n\nMethod: Trim\n\tReturns System.String\n\tNo Parameters\n", sText.Replace("\r\n", "\n"));
        }

        [Fact]
        public void RetrieveDataReadsPage()
        {
            int nPort = StartHttpServer(1);
            Assert.Equal("you asked for /page.html", BrowserHelper.RetrieveData("http://127.0.0.1:" + nPort + "/page.html"));
        }

        [Fact]
        public void RetrieveDataSkipsLargePages()
        {
            int nPort = StartHttpServer(1, 200000);
            // The announced 200000-byte length alone makes RetrieveData return an empty string.
            Assert.Equal("", BrowserHelper.RetrieveData("http://127.0.0.1:" + nPort + "/big.html"));
        }

        [Fact]
        public void SocketSendReceiveReadsToClose()
        {
            int nPort = StartHttpServer(1);
            // The expected page is a heading naming the host, then the raw response with its
            // headers, read until the server closes the connection.
            string sPage = GetSocket.SocketSendReceive("GET /index.html HTTP/1.1\r\nHost: ", "127.0.0.1", nPort);
            Assert.StartsWith("Default HTML page on 127.0.0.1:\r\nHTTP/1.0 200 OK\r\n", sPage);
            Assert.EndsWith("\r\n\r\nyou asked for /index.html", sPage);
        }

        [Fact]
        public void TrayTipShowsBalloon()
        {
            string sIconFile = System.IO.Path.GetTempFileName();
            ToolTipHelper.TrayTip("tray tip text", sIconFile);
            System.Windows.Forms.Application.DoEvents();
            System.IO.File.Delete(sIconFile);
            // Mono shows the balloon as a form of its own with the text
            System.Windows.Forms.Form balloon = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Single(f => f.Text == "tray tip text");
            Assert.True(balloon.Visible);
            balloon.Close();
        }
    }

    public class SerialDeviceTests
    {
        [Fact]
        public void SerialSendsAndCollectsTheReply()
        {
            // the stand-in (a loopback plug) answers under the name the code opens: COM2 in the working directory
            Process device = Process.Start(new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "serialdevice"), "COM2") { UseShellExecute = false, RedirectStandardOutput = true });
            // Blocks until the process writes its first line, so the port exists before Serial
            // opens it.
            device.StandardOutput.ReadLine();
            try
            {
                using (new Stubs.MonoSerialEvents(SerialDevice.serialPort1))
                {
                    // The two-argument call is expected to return each echoed reply followed by a
                    // newline.
                    Assert.Equal("hello" + Environment.NewLine + "world" + Environment.NewLine, SerialDevice.Serial("hello", "world"));
                    Assert.Equal("AT", SerialDevice.Serial(false, "AT"));
                    // The library's console is found as the single TopMost open form; its first
                    // control holds the running transcript, ending with both exchanges.
                    System.Windows.Forms.Form console = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Single(f => f.TopMost);
                    Assert.EndsWith("world" + Environment.NewLine + Environment.NewLine + Environment.NewLine + "AT" + Environment.NewLine + Environment.NewLine, console.Controls[0].Text);
                }
            }
            finally
            {
                // Runs even when an assertion fails, so no process or COM2 file is left behind for
                // the next run.
                device.Kill();
                File.Delete("COM2");
            }
        }
    }
}
