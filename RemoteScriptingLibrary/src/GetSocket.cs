using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Linq;
using System.Text;
namespace RemoteScriptingLibrary
{
/// <summary>
/// This class returns a default HTML page from a remote socket.
/// </summary>
    public class GetSocket
    {
        public static Socket ConnectSocket(string server, int port)
        {
            Socket s = null;
            IPHostEntry hostEntry = null;

            // Get host related information.
            hostEntry = Dns.Resolve(server);

            // Loop through the AddressList to obtain the supported AddressFamily. This is to avoid
            // an exception that occurs when the host IP Address is not compatible with the address family
            // (typical in the IPv6 case).
            foreach (IPAddress address in hostEntry.AddressList)
            {
                IPEndPoint ipe = new IPEndPoint(address, port);
                Socket tempSocket =
                    new Socket(ipe.AddressFamily, SocketType.Stream, ProtocolType.Tcp);

                // Connect throws when the address cannot be reached, so the loop does not go on to
                // the next address in that case.
                tempSocket.Connect(ipe);

                if (tempSocket.Connected)
                {
                    s = tempSocket;
                    break;
                }
            }
            // Null when the address list is empty or no socket connected.
            return s;
        }

        public static string SocketSendReceive(string _sText, string server, int port)
        {
            // The server name is placed right after the given text, which is expected to end with
            // a header such as "Host: "; the closing blank line ends the request.
            string request = _sText + server + "\r\n" + "Connection: Close\r\n\r\n";
            Byte[] bytesSent = Encoding.ASCII.GetBytes(request);
            Byte[] bytesReceived = new Byte[256];

            // Create a socket connection with the specified server and port.
            Socket s = ConnectSocket(server, port);

            if (s == null)
                return ("Connection failed");

            // Send request to the server.
            s.Send(bytesSent, bytesSent.Length, 0);

            // Receive the server home page content.
            int bytes = 0;
            string page = "Default HTML page on " + server + ":\r\n";

            // The following will block until te page is transmitted.
            do
            {
                // Receive returns 0 once the server closes the connection, which the "Connection:
                // Close" header asks for; that ends the loop.
                bytes = s.Receive (bytesReceived, bytesReceived.Length, 0);
                // Bytes are read 256 at a time and decoded as ASCII.
                page = page + Encoding.ASCII.GetString (bytesReceived, 0, bytes);
            }
            while (bytes > 0);
            return page;
        }
    }
}
