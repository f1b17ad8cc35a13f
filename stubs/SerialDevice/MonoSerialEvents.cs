// Stands in for the DataReceived event of the Windows serial driver, which Mono's SerialPort
// declares but never raises: while the port is open, a background thread watches BytesToRead and
// raises DataReceived through the SerialPort's own OnDataReceived, as the driver would.
using System;
using System.IO.Ports;
using System.Reflection;
using System.Threading;

namespace Stubs
{
    /// <summary>
    /// Raises SerialPort.DataReceived under Mono while it is alive.
    /// </summary>
    public class MonoSerialEvents : IDisposable
    {
        private SerialPort m_port;
        private volatile bool m_bRun = true;
        private MethodInfo m_onDataReceived = typeof(SerialPort).GetMethod("OnDataReceived",
            BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] { typeof(SerialDataReceivedEventArgs) }, null);

        public MonoSerialEvents(SerialPort _port)
        {
            m_port = _port;
            new Thread(Watch) { IsBackground = true }.Start();
        }

        private void Watch()
        {
            object args = Activator.CreateInstance(typeof(SerialDataReceivedEventArgs),
                BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { SerialData.Chars }, null);
            while (m_bRun)
            {
                try
                {
                    if (m_port.IsOpen && m_port.BytesToRead > 0)
                        m_onDataReceived.Invoke(m_port, new object[] { args });
                }
                catch (Exception)
                {
                    // the port was closed between the check and the read
                }
                Thread.Sleep(10);
            }
        }

        public void Dispose()
        {
            m_bRun = false;
        }
    }
}
