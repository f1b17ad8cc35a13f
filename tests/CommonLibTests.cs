/*
 * Exercises each area of CommonLib through its public surface: the formula evaluator and its
 * forms, the static CDebugLog with its many outputs, the mail outputs, iterators, number bases,
 * colours, custom list events, socket and TCP transport, local and FTP directory operations,
 * clipboard monitoring, MDA registry settings, the event log wrapper, and menu and command
 * helpers. Shared helpers make unique temp folders, pick free ports, start python3 server modules
 * and poll a condition while pumping WinForms messages. CDebugLog.Outputs is static and shared by
 * every test, so each test that adds an output removes it in a finally block.
 */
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
using CommonLib.Iterators.Interfaces;
using CommonLib.Logging;
using CommonLib.Logging.Outputs;
using CommonLib.Maths;
using CommonLib.Maths.Formulas;
using CommonLib.Networking;
using CommonLib.Networking.FTP;
using Xunit;

namespace Tests
{
    /// <summary>
    /// One test per job of CommonLib. Servers (FTP, SMTP) are Debian packages started on 127.0.0.1.
    /// </summary>
    public class CommonLibTests
    {
        static string NewDir(string _sName)
        {
            // The "N" format gives 32 hex digits with no hyphens, so each call gets a fresh folder
            // and tests that run side by side never share files.
            string sDir = Path.Combine(Path.GetTempPath(), "commonlib-" + _sName + "-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(sDir);
            return sDir;
        }

        static int FreePort()
        {
            // Binding to port 0 lets the operating system choose an unused port; the listener is
            // stopped at once so the server started next can bind that number.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int nPort = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return nPort;
        }

        /// <summary>Starts a Debian python3 server module and waits until its port answers.</summary>
        static Process StartServer(int _nPort, string _sArgs)
        {
            // Output and error are redirected and then read asynchronously so the child's pipes
            // are drained and a chatty server cannot block on a full buffer.
            Process p = Process.Start(new ProcessStartInfo("/usr/bin/python3", _sArgs) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            p.BeginOutputReadLine();
            p.BeginErrorReadLine();
            // Polls up to 100 times at 100 ms, about 10 seconds, opening and closing a TCP
            // connection; the first accepted connection means the server is listening.
            for (int i = 0; i < 100; i++)
            {
                try { new TcpClient("127.0.0.1", _nPort).Close(); return p; } catch (SocketException) { Thread.Sleep(100); }
            }
            // If the port never answers, the process is killed so no orphan server is left behind,
            // and the test fails with the command line in the message.
            p.Kill();
            throw new Exception("server did not start: python3 " + _sArgs);
        }

        static void Wait(Func<bool> _cond)
        {
            // Checks the condition up to 100 times at 50 ms, about 5 seconds, and pumps the
            // message loop each round so WinForms events and control updates can run; it returns
            // silently on timeout, so the caller's assertion reports the failure.
            for (int i = 0; i < 100 && !_cond(); i++) { Application.DoEvents(); Thread.Sleep(50); }
        }

        [Fact]
        public void FormulaEvaluatorComputesWithVariables()
        {
            // Variables are registered before evaluation and are looked up by name inside the
            // formula text.
            CReflectiveEvaluator evaluator = new CReflectiveEvaluator();
            evaluator.Variables.Add(new Variable("x", 3));
            evaluator.Variables.Add(new Variable("y", 0.5));
            Assert.Equal(8, evaluator.EvalToInteger("4+4"));
            // With x=3 and y=0.5: 3*2 = 6, +0.5 = 6.5, +Sqrt(4) = 8.5, -Abs(-1) = 7.5, so
            // functions such as Sqrt and Abs are expected to resolve next to the variables.
            Assert.Equal(7.5, evaluator.EvalToDouble("x*2+y+Sqrt(4)-Abs(-1)"));
            Assert.Equal(3, evaluator["x"].Value);
        }

        [Fact]
        public void FormulaEvaluatorRejectsADuplicateVariable()
        {
            CReflectiveEvaluator evaluator = new CReflectiveEvaluator();
            evaluator.Variables.Add(new Variable("x", 1));
            // Names must be unique in the variable collection; a second "x" is expected to throw
            // instead of replacing the first.
            Assert.Throws<DuplicateVariableException>(() => evaluator.Variables.Add(new Variable("x", 2)));
        }

        [Fact]
        public void FormulaEditorFormEvaluatesAndListsCommands()
        {
            using (CommonLib.Maths.Formulas.Forms.Form1 form = new CommonLib.Maths.Formulas.Forms.Form1())
            {
                form.Show();
                // Reads private controls of the form by field name through reflection, since the
                // form exposes no public access to them.
                Func<string, object> field = n => typeof(CommonLib.Maths.Formulas.Forms.Form1).GetField(n, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                ((TextBox)field("tbVarName")).Text = "r";
                ((TextBox)field("tbValue")).Text = "2";
                ((Button)field("cbAddVar")).PerformClick();
                ((TextBox)field("tbFormula")).Text = "PI*r*r";
                ((Button)field("button1")).PerformClick();
                // The variable r=2 is added before the formula is evaluated, so PI*r*r is 4π; the
                // result box is expected to hold the default ToString text of that double.
                Assert.Equal((Math.PI * 4).ToString(), ((TextBox)field("tbResult")).Text);
            }
            using (CommonLib.Maths.Formulas.Forms.FormCommandOverview overview = new CommonLib.Maths.Formulas.Forms.FormCommandOverview(new CReflectiveEvaluator().GetClassObject()))
            {
                // The overview is expected to hold its command list as its first control, with one
                // entry per evaluator method, written as name and typed parameters.
                ListBox list = (ListBox)overview.Controls[0];
                Assert.Contains("Atan2(Double dValue1,Double dValue2)", list.Items.Cast<string>());
            }
        }

        [Fact]
        public void DebugLogWritesToTheOutputsAdded()
        {
            string sDir = NewDir("log");
            string sFile = Path.Combine(sDir, "app.log"), sXml = Path.Combine(sDir, "log.xml");
            // A loopback listener on port 0 stands in for the receiving end of CTCPOutput; its
            // assigned port is given to the output before anything is logged.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            CFileStreamOutput fileOutput = new CFileStreamOutput(sFile);
            XMLOutput xmlOutput = new XMLOutput(sXml);
            Form form = new Form();
            TextBox textBox = new TextBox();
            form.Controls.Add(textBox);
            form.Show();
            CTCPOutput tcpOutput = new CTCPOutput();
            tcpOutput.Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            StringWriter console = new StringWriter();
            // The current console writer is kept so it can be restored in the finally block, after
            // CConsoleOutput has written into the StringWriter.
            TextWriter oldConsole = Console.Out;
            Console.SetOut(console);
            COutput[] outputs = { new CConsoleOutput(), fileOutput, xmlOutput, new CControlOutput(textBox), tcpOutput };
            try
            {
                // Every write below goes to all five outputs at once; they are removed in finally
                // so later tests do not log into this test's file, socket or text box.
                foreach (COutput output in outputs) CDebugLog.Outputs.Add(output);
                CDebugLog.WriteLine("hello log");
                CDebugLog.WriteLine(new byte[] { 0x41, 0x42 }, CommonLib.Logging.ConverterItems.ITEM_CONVERTER.HEX);
            }
            finally
            {
                foreach (COutput output in outputs) CDebugLog.Outputs.Remove(output);
                Console.SetOut(oldConsole);
            }
            // The file and XML outputs are closed before their files are read, so whatever they
            // buffered is on disk.
            fileOutput.Close();
            xmlOutput.Close();
            byte[] aSent = new byte[4096];
            string sSent;
            // The TCP output connected while logging, so the pending connection is already queued
            // and AcceptTcpClient returns without waiting.
            using (TcpClient client = listener.AcceptTcpClient())
            {
                sSent = Encoding.ASCII.GetString(aSent, 0, client.GetStream().Read(aSent, 0, aSent.Length));
                // the output closes its connection after the message
                client.ReceiveTimeout = 5000;
                // Read returning 0 means the peer closed the connection; the 5 second timeout
                // makes Read throw instead of hanging if it stays open.
                Assert.Equal(0, client.GetStream().Read(aSent, 0, aSent.Length));
            }
            listener.Stop();
            foreach (string sText in new[] { console.ToString(), File.ReadAllText(sFile), textBox.Text, sSent, File.ReadAllText(sXml) })
                Assert.Contains("hello log", sText);
            // The byte array was logged with the HEX converter, so the file must contain the hex
            // text of its first byte.
            Assert.Contains("41", File.ReadAllText(sFile));
            form.Dispose();

            // The trace output is expected to write to Test2.txt in the working directory, which
            // is why that relative path is read afterwards.
            CTraceWriterOutput trace = new CTraceWriterOutput();
            trace.Open();
            trace.Write("traced");
            trace.Close();
            Assert.Contains("traced", File.ReadAllText("Test2.txt"));
        }

        [Fact]
        public void DebugLogWritesPlainTextAndExceptionsAtTheDefaultLevel()
        {
            string sFile = Path.Combine(NewDir("loglevel"), "app.log");
            CFileStreamOutput fileOutput = new CFileStreamOutput(sFile);
            // Only the file output is registered here, so the file alone shows what reached the
            // outputs at the default level.
            CDebugLog.Outputs.Add(fileOutput);
            try
            {
                CDebugLog.Write("plain text");
                CDebugLog.WriteLine(new InvalidOperationException("logged failure"));
                // The format overload is expected to fill the placeholders in order, giving "3 of
                // 5 runs" with mixed int and string arguments.
                CDebugLog.WriteLine("{0} of {1} {2}", 3, "5", "runs");
            }
            finally { CDebugLog.Outputs.Remove(fileOutput); }
            fileOutput.Close();
            Assert.Contains("3 of 5 runs", File.ReadAllText(sFile));
            Assert.Contains("plain text", File.ReadAllText(sFile));
            Assert.Contains("logged failure", File.ReadAllText(sFile));
        }

        [Fact]
        public void MailOutputsDeliverThroughSmtpAndMapi()
        {
            string sMailDir = Path.Combine(NewDir("smtp"), "maildir");
            // The aiosmtpd Mailbox handler stores every received message as a file in the "new"
            // subfolder of the given maildir, which is how deliveries are counted below.
            Process smtp = StartServer(25, "-m aiosmtpd -n -l 127.0.0.1:25 -c aiosmtpd.handlers.Mailbox " + sMailDir);
            try
            {
                CSMTPOutput smtpOutput = new CSMTPOutput("log@example.org", "app@example.org", "smtp log", "");
                smtpOutput.SMTP = "127.0.0.1";
                CDebugLog.Outputs.Add(smtpOutput);
                try { CDebugLog.WriteLine("mailed by smtp"); }
                finally { CDebugLog.Outputs.Remove(smtpOutput); }
                // The CDOSYS output is given its body in the constructor and sends on Write, so an
                // empty string is passed there.
                Assert.True(new CDOSYSMailOutput("app@example.org", "log@example.org", "cdosys log", "mailed by cdosys", "127.0.0.1").Write(""));
                // Two files are awaited: one from the SMTP output via CDebugLog and one from the
                // CDOSYS output.
                Wait(() => Directory.GetFiles(Path.Combine(sMailDir, "new")).Length == 2);
                string sMails = string.Concat(Directory.GetFiles(Path.Combine(sMailDir, "new")).Select(File.ReadAllText));
                Assert.Contains("mailed by smtp", sMails);
                Assert.Contains("mailed by cdosys", sMails);
            }
            finally { smtp.Kill(); }

            string sOutbox = NewDir("mapi");
            string sAttachment = Path.Combine(sOutbox, "report.txt");
            File.WriteAllText(sAttachment, "data");
            // The MAPI output is expected to drop messages as .eml files into the folder named by
            // this environment variable, so the test can read the message instead of needing a
            // mail client.
            Environment.SetEnvironmentVariable("MAPI32_OUTBOX", sOutbox);
            CMAPIEmailOutput mapi = new CMAPIEmailOutput("mapi log", "", new CRecipient("Admin", "admin@example.org", true));
            mapi.AddAttachment(sAttachment);
            Assert.True(mapi.Write("mailed by mapi"));
            string sMessage = File.ReadAllText(Directory.GetFiles(sOutbox, "*.eml").Single());
            // The recipient was created with true as its last argument, and the test expects that
            // to make it a Cc recipient.
            Assert.Contains("Cc: \"Admin\" <admin@example.org>", sMessage);
            Assert.Contains("X-MAPI-Attachment: report.txt", sMessage);
            Assert.Contains("mailed by mapi", sMessage);

            StringWriter failures = new StringWriter();
            // CAssertOutput is expected to raise a Trace failure; a listener writing to a
            // StringWriter captures that message instead of a dialog, and is removed again in
            // finally.
            TextWriterTraceListener traceListener = new TextWriterTraceListener(failures);
            Trace.Listeners.Add(traceListener);
            try { new CAssertOutput().Write("asserted"); }
            finally { Trace.Listeners.Remove(traceListener); }
            Assert.Contains("asserted", failures.ToString());
        }

        [Fact]
        public void IteratorsFilterSortAndJoin()
        {
            int[] aNumber = { 5, 2, 8, 1 };
            // Filter keeps the elements that match the predicate in their original order: from 5,
            // 2, 8, 1 only 2 and 8 are even.
            Assert.Equal(new object[] { 2, 8 }, Iter.Filter(aNumber, o => (int)o % 2 == 0).Cast<object>());
            Assert.Equal(new object[] { 5, 2, 8, 1, 7 }, Iter.Join(aNumber, new[] { 7 }).Cast<object>());
            // While yields elements until the first one that fails the predicate, so 8 ends the
            // run and the later 1 is not reached.
            Assert.Equal(new object[] { 5, 2 }, Iter.While(aNumber, o => (int)o != 8).Cast<object>());
            // For is expected to include its end value: from 0 to 4 in steps of 2 gives 0, 2 and
            // 4.
            Assert.Equal(new object[] { 0, 2, 4 }, Iter.For(0, 4, 2).Cast<object>());
            ArrayList list = new ArrayList(aNumber);
            int nCount = 0;
            // Adding to the list during the loop must neither throw nor extend the loop, so Sort
            // is expected to iterate a sorted copy of the four original items.
            foreach (object o in IsoIter.Sort(list)) { list.Add(o); nCount++; }
            Assert.Equal(4, nCount);
            Assert.Equal(new object[] { 1, 2, 5, 8 }, IsoIter.Sort(aNumber).Cast<object>());
            // Reverse is expected to reverse the given order, not the sorted one: 5, 2, 8, 1
            // becomes 1, 8, 2, 5.
            Assert.Equal(new object[] { 1, 8, 2, 5 }, IsoIter.Reverse(aNumber).Cast<object>());
            string sFile = Path.Combine(NewDir("lines"), "lines.txt");
            File.WriteAllLines(sFile, new[] { "a", "b" });
            // The loop stops after the first line, which disposes the enumerator.
            foreach (object o in Iter.LinesOf(sFile)) { Assert.Equal("a", o); break; }
            // Opening with FileShare.None only succeeds if the iterator released its handle when
            // the loop broke off early.
            new FileStream(sFile, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Close();
        }

        [Fact]
        public void IteratorRangeRunsOverAGeneratedSequence()
        {
            // Takes three elements starting at index 2 of 0, 10, 20, 30, 40, 50.
            IDirectIterator range = Iter.Range(Enumerable.Range(0, 6).Select(i => i * 10), 2, 3);
            List<string> aSeen = new List<string>();
            while (range.MoveNext()) aSeen.Add(range.Current + " " + range.CurrentIndex + " " + range.OriginalIndex);
            // Each entry is value, index inside the range and index in the source: the range
            // starts at 20 with CurrentIndex 0 and OriginalIndex 2.
            Assert.Equal(new[] { "20 0 2", "30 1 3", "40 2 4" }, aSeen);
        }

        [Fact]
        public void NumberBaseConverts()
        {
            Assert.Equal("FF", new CNumberBase(255).ToHex());
            Assert.Equal("1010", new CNumberBase(10).ToBin());
            // F in base 16 is 15, which is 1*8 + 7, so base 8 gives "17".
            Assert.Equal("17", CNumberBase.ConvertBase("F", 16, 8));
        }

        [Fact]
        public void ColourRandomizerPicksReadableFontColour()
        {
            Color back = CColourRandomizer.Instance.BackColour;
            // The random background colour is expected to be partly transparent, with alpha
            // between 50 and 254.
            Assert.InRange(back.A, 50, 254);
            // The two colours differ mainly in alpha, 80 against 200, and the expected font colour
            // flips from black to white.
            Assert.Equal(Color.Black, CColourRandomizer.Instance.GetFontColour(Color.FromArgb(80, 200, 0, 0)));
            Assert.Equal(Color.White, CColourRandomizer.Instance.GetFontColour(Color.FromArgb(200, 255, 0, 0)));
        }

        [Fact]
        public void CustomListRaisesItemEvents()
        {
            CCustomList<string> list = new CCustomList<string>();
            List<string> events = new List<string>();
            // Handlers are attached to the public event fields; the expected order shows that
            // insert fires with the value before inserted fires with the index.
            list.m_ItemInsertEventHandler += (s, e) => events.Add("insert " + e.Value);
            list.m_ItemInsertedventHandler += (s, e) => events.Add("inserted " + e.Index);
            list.m_ItemSetEventHandler += (s, e) => events.Add("set " + e.Index);
            list.m_ItemClearCompleteEventHandler += (s, e) => events.Add("cleared");
            list.Add("a");
            // Setting through the List property raises the set event with the index; Clear then
            // raises only the clear-complete event.
            list.List[0] = "b";
            list.Clear();
            Assert.Equal(new[] { "insert a", "inserted 0", "set 0", "cleared" }, events);
        }

        [Fact]
        public void TcpAndSocketTransportOverLoopback()
        {
            CSocketReceiver receiver = new CSocketReceiver();
            // The receiver is given time to start listening before the output connects.
            Thread.Sleep(200);
            CSocketOutput socketOutput = new CSocketOutput();
            Assert.True(socketOutput.Write("via socket"));
            string sText = "\0";
            // Starts from "\0" and polls up to 50 times at 100 ms until the received bytes begin
            // with a non-zero character.
            for (int i = 0; i < 50 && sText[0] == '\0'; i++) { Thread.Sleep(100); sText = Encoding.ASCII.GetString(receiver.Receive()); }
            Assert.StartsWith("via socket", sText);
            // Stops the receiver's listener so its port is free for the next test.
            receiver.TcpListener.Stop();

            string sReceived = null;
            CTCPListener listener = new CTCPListener();
            listener.Received += (s, e) => sReceived = ((ReceivedEventArgs)e).Text;
            listener.StartListening();
            // StartListening is given time to bind before the client sends.
            Thread.Sleep(200);
            CTCPClient client = new CTCPClient();
            client.Send("via tcp");
            // The Received event may arrive on another thread or through the message loop, so Wait
            // polls and pumps messages until the text is set.
            Wait(() => sReceived != null);
            Assert.Equal("via tcp", sReceived);
        }

        [Fact]
        public void FileTreeCopyClearAndPruneLocally()
        {
            string sSource = MakeTree(), sDest = NewDir("dest");
            // Copies a.txt, sub/b.txt, sub/zero.txt and the empty folder sub/empty into the
            // destination.
            CIO.CopyDirectory(FILETRANSFERTYPE.COPY, sSource, sDest);
            Assert.Equal("b", File.ReadAllText(Path.Combine(sDest, "sub", "b.txt")));
            // Local pruning is expected to reach the nested empty folder sub/empty from the
            // destination root.
            CIO.DeleteEmptyFolders(FILETRANSFERTYPE.COPY, sDest);
            Assert.False(Directory.Exists(Path.Combine(sDest, "sub", "empty")));
            // MoveFile takes a target folder, not a file name, and keeps the file's name.
            CIO.MoveFile(Path.Combine(sDest, "a.txt"), Path.Combine(sDest, "sub"));
            Assert.True(File.Exists(Path.Combine(sDest, "sub", "a.txt")));
            // zero.txt was written with no content, so it counts as empty with or without the
            // whitespace flag.
            Assert.True(CIO.IsEmpty(Path.Combine(sDest, "sub", "zero.txt")));
            // with whitespace counted as empty: an empty file is empty, words with spaces are not
            Assert.True(CIO.IsEmpty(Path.Combine(sDest, "sub", "zero.txt"), true));
            File.WriteAllText(Path.Combine(sDest, "sub", "words.txt"), "two words");
            Assert.False(CIO.IsEmpty(Path.Combine(sDest, "sub", "words.txt"), true));
            // ClearDirectory is expected to empty the folder but keep it, since the folder is
            // listed afterwards.
            CIO.ClearDirectory(FILETRANSFERTYPE.COPY, sDest);
            Assert.Empty(Directory.GetFileSystemEntries(sDest));
        }

        /// <summary>
        /// Builds a source tree with a file at the top, a file with content, a zero-length file and
        /// an empty folder, covering both copying and pruning.
        /// </summary>
        static string MakeTree()
        {
            string sSource = NewDir("src");
            File.WriteAllText(Path.Combine(sSource, "a.txt"), "a");
            Directory.CreateDirectory(Path.Combine(sSource, "sub", "empty"));
            File.WriteAllText(Path.Combine(sSource, "sub", "b.txt"), "b");
            File.WriteAllText(Path.Combine(sSource, "sub", "zero.txt"), "");
            return sSource;
        }

        [Fact]
        public void FileTreeCopyClearAndPruneOverFtp()
        {
            string sRoot = NewDir("ftproot");
            int nPort = FreePort();
            // The pyftpdlib options bind the server to loopback on the chosen port, serve sRoot,
            // add the user and password below and allow writes with -w.
            Process ftp = StartServer(nPort, "-m pyftpdlib -i 127.0.0.1 -p " + nPort + " -d " + sRoot + " -u tester -P secret -w");
            try
            {
                // The FTP calls take no host or credentials, so these static defaults must be set
                // before any CIO call with the FTP transfer type.
                CNativeFTPClient.DefaultHost = "127.0.0.1";
                CNativeFTPClient.DefaultPort = nPort;
                CNativeFTPClient.DefaultUser = "tester";
                CNativeFTPClient.DefaultPassword = "secret";
                // The destination "dest" is a path relative to the FTP root, which maps to sRoot
                // on disk, so results are checked through the local file system.
                CIO.CopyDirectory(FILETRANSFERTYPE.FTP, MakeTree(), "dest");
                Assert.Equal("b", File.ReadAllText(Path.Combine(sRoot, "dest", "sub", "b.txt")));
                // The copy is expected to recreate the empty folder on the server as well.
                Assert.True(Directory.Exists(Path.Combine(sRoot, "dest", "sub", "empty")));
                CIO.DeleteEmptyFolders(FILETRANSFERTYPE.FTP, "dest");
                // Pruning "dest" leaves "sub" in place because it still holds files.
                Assert.True(Directory.Exists(Path.Combine(sRoot, "dest", "sub")));
                // Naming "dest/sub" directly removes its empty child.
                CIO.DeleteEmptyFolders(FILETRANSFERTYPE.FTP, "dest/sub");
                Assert.False(Directory.Exists(Path.Combine(sRoot, "dest", "sub", "empty")));
                CIO.ClearDirectory(FILETRANSFERTYPE.FTP, "dest");
                // Clearing "dest" is checked by listing it, so the folder itself must remain.
                Assert.Empty(Directory.GetFileSystemEntries(Path.Combine(sRoot, "dest")));
            }
            finally { ftp.Kill(); }
        }

        /// <summary>
        /// The form passes each window message to the monitor first and calls the base handling
        /// only when the monitor returns false.
        /// </summary>
        class ClipboardForm : Form
        {
            public ClipboardMonitor Monitor;
            protected override void WndProc(ref Message m)
            {
                // Monitor is null while the handle is created in Show, before the monitor is
                // attached, so those early messages go straight to the base handling.
                if (Monitor == null || !Monitor.WndProc(ref m)) base.WndProc(ref m);
            }
        }

        [Fact]
        public void ClipboardMonitorReportsClipboardChanges()
        {
            using (ClipboardForm form = new ClipboardForm())
            {
                form.Show();
                int nChanges = 0;
                // The monitor registers on the form's handle, so the form is shown first to make
                // sure the handle exists.
                form.Monitor = new ClipboardMonitor(form.Handle);
                form.Monitor.ClipboardDataEvent += (s, e) => nChanges++;
                Clipboard.SetText("copied");
                Wait(() => nChanges > 0);
                form.Monitor.Dispose();
                // Exactly one change is expected for one SetText; the monitor is disposed before
                // the assertion so no later message can change the count.
                Assert.Equal(1, nChanges);
            }
        }

        [Fact]
        public void MdaReadsTheRegistryAndSetsTheEnvironment()
        {
            // Writing MDA=1 under HKLM makes the registry report MDA as enabled when CMDA reads
            // it.
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"Software\Microsoft\.NETFramework"))
                key.SetValue("MDA", "1");
            CMDA mda = new CMDA();
            Assert.True(mda.IsMDAEnabled);
            mda.EnableMDA(MDA_MODE.COMPLUS_MDA_GC_UNMANAGED_TO_MANAGED);
            // The enum value is expected to be written into the COMPLUS_MDA environment variable
            // under its camel-case name.
            Assert.Equal("gcUnmanagedToManaged", Environment.GetEnvironmentVariable("COMPLUS_MDA"));
            Assert.Equal(MDA_MODE.COMPLUS_MDA_GC_UNMANAGED_TO_MANAGED, mda.MDAMode);
            // This overload is expected to turn MDA off and report success; IsMDAEnabled then
            // reads false.
            Assert.True(mda.EnableMDA(false, true));
            Assert.False(mda.IsMDAEnabled);
            // The registry value is deleted so the machine is left as before; IsMDAEnabled stays
            // false without it.
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"Software\Microsoft\.NETFramework"))
                key.DeleteValue("MDA");
            Assert.False(mda.IsMDAEnabled);
            string sFile = Path.Combine(NewDir("mda"), "mda.reg");
            Assert.True(mda.CreateMDALogRegistryFile(sFile, true));
            // The generated .reg file is expected to hold the editor header, a blank line, the
            // .NETFramework key and MDA set to "1".
            Assert.Equal(new[] { "Windows Registry Editor Version 5.00", "", @"[HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\.NETFramework]", "\"MDA\"=\"1\"" }, File.ReadAllLines(sFile));
        }

        [Fact]
        public void EventLogWrapperReadsAndEchoesTheApplicationLog()
        {
            // On Mono this variable points the event log at a local folder, so entries are written
            // to a fresh temp directory.
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + NewDir("eventlog"));
            // The source is created only when missing, since creating an existing source fails.
            if (!EventLog.SourceExists("CommonLibTests")) EventLog.CreateEventSource("CommonLibTests", "Application");
            EventLog.WriteEntry("CommonLibTests", "first entry");
            CEventLogWrapper wrapper = new CEventLogWrapper();
            Assert.Equal("first entry", wrapper.GetLastEntry(wrapper.GetLog(CEventLogWrapper.EVENTLOGTYPE.APPLICATION)));

            Form form = new Form();
            TextBox textBox = new TextBox();
            form.Controls.Add(textBox);
            form.Show();
            CControlOutput output = new CControlOutput(textBox);
            CDebugLog.Outputs.Add(output);
            try
            {
                // With the wrapper enabled, entries written to the event log afterwards are
                // expected to be echoed to the CDebugLog outputs, here the text box.
                CDebugLog.UseEventLogWrapper = true;
                EventLog.WriteEntry("CommonLibTests", "second entry");
                Wait(() => textBox.Text.Contains("second entry"));
            }
            finally { CDebugLog.Outputs.Remove(output); }
            Assert.Contains("second entry", textBox.Text);
            form.Dispose();
        }

        [Fact]
        public void MenuHelperListsDataFormats()
        {
            // FormatMenuBuild and SupportedMenuBuild fill these two parent items with one child
            // per data format.
            MenuItem formats = new MenuItem("Formate"), supported = new MenuItem("Unterstützt");
            MenuHelper helper = new MenuHelper(formats, supported);
            DataObject data = new DataObject(DataFormats.Text, "text");
            helper.FormatMenuBuild(data);
            helper.SupportedMenuBuild(data);
            // Format entries are expected to start with the format name followed by a tab.
            Assert.Contains(formats.MenuItems.Cast<MenuItem>(), mi => mi.Text.StartsWith("Text\t"));
            // The Text format is present in the data object, so its entry in the supported menu
            // must be checked.
            Assert.True(supported.MenuItems.Cast<MenuItem>().Single(mi => mi.Text == "Text").Checked);
        }

        public class CountCommand : AbstractCommand
        {
            /// <summary>
            /// The count is static, so it also counts runs across the menu item and the button.
            /// </summary>
            public static int Runs;
            /// <summary>
            /// Each run stores the new count as the command's result.
            /// </summary>
            public override void Run(object sender, EventArgs e) { Runs++; m_oResult = Runs; }
        }

        [Fact]
        public void GuiHelperRunsTheCommandOfAClickedItem()
        {
            ICommand command = new CountCommand();
            ICommand executed = null;
            GuiHelper.ExecutedCommandHandler handler = (s, c) => executed = c;
            // The static handler reports the command that ran; it is detached in finally so later
            // tests do not keep this lambda.
            GuiHelper.handler += handler;
            try
            {
                ToolStripMenuItem item = new ToolStripMenuItem("count");
                GuiHelper.SetEventHandler(item, command);
                item.PerformClick();
                Button button = new Button();
                GuiHelper.SetEventHandler(button, command);
                button.PerformClick();
            }
            finally { GuiHelper.handler -= handler; }
            // The menu item click and the button click each run the command once, so the count is
            // 2.
            Assert.Equal(2, CountCommand.Runs);
            // The handler receives the same command instance that was bound, not a copy.
            Assert.Same(command, executed);
        }

        [Fact]
        public void ReflectionHelperListsCommandsOfAnAssembly()
        {
            // The list is keyed by the command's class name.
            SortedList<string, ICommand> commands = new ReflectionHelper().CreateCommandList(typeof(CountCommand));
            Assert.IsType<CountCommand>(commands["CountCommand"]);
        }
    }
}
