using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using CommonLib;
using CommonLib.Action;
using CommonLib.ExtendedBaseTypes.Generics;
using CommonLib.IO;
using CommonLib.Iterators;
using CommonLib.Logging;
using CommonLib.Maths;
using CommonLib.Maths.Formulas;
using CommonLib.Networking;
using CommonLib.Networking.FTP;
using Xunit;

namespace Tests
{
    /// <summary>
    /// One test per job of 002_CommonLib. Servers (FTP, SMTP) are Debian packages started on 127.0.0.1.
    /// </summary>
    public class CommonLibTests
    {
        static string NewDir(string _sName)
        {
            string sDir = Path.Combine(Path.GetTempPath(), "commonlib-" + _sName + "-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(sDir);
            return sDir;
        }

        static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int nPort = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return nPort;
        }

        /// <summary>Starts a Debian python3 server module and waits until its port answers.</summary>
        static Process StartServer(int _nPort, string _sArgs)
        {
            Process p = Process.Start(new ProcessStartInfo("/usr/bin/python3", _sArgs) { UseShellExecute = false });
            for (int i = 0; i < 100; i++)
            {
                try { new TcpClient("127.0.0.1", _nPort).Close(); return p; } catch (SocketException) { Thread.Sleep(100); }
            }
            p.Kill();
            throw new Exception("server did not start: python3 " + _sArgs);
        }

        static void Wait(Func<bool> _cond)
        {
            for (int i = 0; i < 100 && !_cond(); i++) { Application.DoEvents(); Thread.Sleep(50); }
        }

        [Fact]
        public void FormulaEvaluatorComputesWithVariables()
        {
            CReflectiveEvaluator evaluator = new CReflectiveEvaluator();
            evaluator.Variables.Add(new Variable("x", 3));
            evaluator.Variables.Add(new Variable("y", 0.5));
            Assert.Equal(8, evaluator.EvalToInteger("4+4"));
            Assert.Equal(7.5, evaluator.EvalToDouble("x*2+y+Sqrt(4)-Abs(-1)"));
            Assert.Equal(3, evaluator["x"].Value);
        }
    }
}
