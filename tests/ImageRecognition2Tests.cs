/*
 * These GUI tests drive the ImageRecognition2 desktop program through its main form's menu items,
 * buttons, dialogs and drag-and-drop, and check what ends up in the active picture window, on
 * disk, on the clipboard or in the saved settings. Each test writes small generated PNG files into
 * a shared temp folder so every expected pixel can be computed from its coordinates. Most tests
 * run their body through Gui with the main form, and click items by field name. The exception test
 * instead starts the program's own Main on a separate STA thread and posts real mouse messages to
 * it. Pictures are compared by size and three sample pixels.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ImageRecognition2;
using ImageRecognition2.Forms;
using Xunit;
using static Tests.DesktopProgram;

namespace Tests
{
    /// <summary>
    /// The desktop program's jobs, run through Form1's menu items as its designer part wires them
    /// (needs DISPLAY).
    /// </summary>
    [Collection("GUI")]
    public class ImageRecognition2Tests
    {
        /// <summary>
        /// All generated pictures, saved copies, the batch folder and the files served over HTTP
        /// live here, so runs reuse and overwrite the same paths.
        /// </summary>
        static readonly string Dir = Path.Combine(Path.GetTempPath(), "ir2tests");

        /// <summary>
        /// Writes a deterministic gradient PNG: pixel (x,y) gets red x*7 mod 256, green y*11 mod
        /// 256 and blue (x+y) mod 256, so pixel (5,3) is (35,33,8). PNG is lossless, which lets
        /// tests compare exact ARGB values after loading.
        /// </summary>
        static string Picture(string _sName, int _nWidth, int _nHeight)
        {
            Directory.CreateDirectory(Dir);
            string sFile = Path.Combine(Dir, _sName);
            using (Bitmap bmp = new Bitmap(_nWidth, _nHeight, PixelFormat.Format24bppRgb))
            {
                for (int y = 0; y < _nHeight; y++)
                    for (int x = 0; x < _nWidth; x++)
                        bmp.SetPixel(x, y, Color.FromArgb(x * 7 % 256, y * 11 % 256, (x + y) % 256));
                bmp.Save(sFile, ImageFormat.Png);
            }
            return sFile;
        }

        /// <summary>
        /// The active picture box's background image, cast to Bitmap; every picture check reads the
        /// result through this.
        /// </summary>
        static Bitmap Shown()
        {
            return (Bitmap)MainFormSingleton.ActivePictureBox.BackgroundImage;
        }

        /// <summary>
        /// Checks equal size and three pixels: the top-left corner, (5,3) and the bottom-right
        /// corner. The fixed point (5,3) needs pictures at least 6 by 4.
        /// </summary>
        static void AssertPicture(string _sFile, Bitmap _bitmap)
        {
            using (Bitmap expected = new Bitmap(_sFile))
            {
                Assert.Equal(expected.Size, _bitmap.Size);
                foreach (Point p in new[] { new Point(0, 0), new Point(5, 3), new Point(_bitmap.Width - 1, _bitmap.Height - 1) })
                    Assert.Equal(expected.GetPixel(p.X, p.Y).ToArgb(), _bitmap.GetPixel(p.X, p.Y).ToArgb());
            }
        }

        [Fact]
        public void StartShowsMenusAndAnEmptyPictureWindow()
        {
            Gui(form =>
            {
                Assert.True(form.IsMdiContainer);
                // The main menu strip is expected to hold exactly ten top-level items.
                Assert.Equal(10, Field<MenuStrip>(form, "menuStrip1").Items.Count);
                // At start the MDI container already holds one picture window, whose background is
                // still empty.
                Assert.Single(form.MdiChildren);
                Assert.IsType<FormChild>(form.MdiChildren[0]);
                Assert.Null(MainFormSingleton.ActivePictureBox.BackgroundImage);
            });
        }

        [Fact]
        public void ExceptionInAUiEventShowsTheExceptionDialogAndIgnoreGoesOn()
        {
            // Program, Msg and XplatUI are internal types, so they are reached by name through
            // reflection.
            Type program = typeof(Form1).Assembly.GetType("ImageRecognition2.Program");
            Type msg = typeof(Control).Assembly.GetType("System.Windows.Forms.Msg");
            MethodInfo postMessage = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI").GetMethod("PostMessage",
                BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static, null, new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null);
            Action<Control> mouseClick = c =>
            {
                // 0x0201 and 0x0202 are the Win32 left-button down and up messages; wParam 1 marks
                // the left button as pressed, and lParam packs the client point (5,5) as low and
                // high word. Posting them into the queue makes the click pass through the
                // program's own message loop and event dispatch, not a direct method call.
                postMessage.Invoke(null, new object[] { c.Handle, Enum.ToObject(msg, 0x0201), (IntPtr)1, (IntPtr)0x00050005 });
                postMessage.Invoke(null, new object[] { c.Handle, Enum.ToObject(msg, 0x0202), IntPtr.Zero, (IntPtr)0x00050005 });
            };
            string sFile = Picture("afterexception.png", 40, 30);
            Form1 form = null;
            // Main runs on its own thread with STA apartment state, as WinForms needs, so this
            // test thread can wait on it and drive it from outside.
            Thread thread = new Thread(() => program.GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null));
            thread.SetApartmentState(ApartmentState.STA);
            try
            {
                thread.Start();
                // Waits until the main form exists, is visible and has an active picture box,
                // because clicking earlier would hit controls without handles.
                Wait(() => (form = MainFormSingleton.MainForm) != null && form.Visible && MainFormSingleton.ActivePictureBox != null);
                // a click on Misc with the empty picture window throws in the button's handler
                mouseClick(Field<Button>(form, "cbMisc"));
                ThreadExceptionDialog dialog = null;
                // The exception dialog is looked up among the open forms; only a visible one
                // counts, so the test acts once it is really on screen.
                Wait(() => (dialog = Application.OpenForms.OfType<ThreadExceptionDialog>().FirstOrDefault(d => d.Visible)) != null);
                Assert.NotNull(dialog);
                // Clicking Ignore should close the dialog and let the message loop go on instead
                // of ending the program.
                mouseClick(Find(dialog, c => c is Button && ((Button)c).DialogResult == DialogResult.Ignore));
                Wait(() => dialog.IsDisposed || !dialog.Visible);

                // The form belongs to the program's thread, so loading, inverting and reading the
                // pixel are marshalled there with Invoke.
                Color inverted = (Color)form.Invoke(new Func<Color>(() =>
                {
                    MainFormSingleton.ActiveFormChild.LoadPicture(sFile);
                    Click(form, "invertierToolStripMenuItem");
                    return Shown().GetPixel(5, 3);
                }));
                Assert.True(thread.IsAlive);
                // Pixel (5,3) of the gradient is (35,33,8), so after inversion it must be
                // (220,222,247).
                Assert.Equal(Color.FromArgb(255 - 35, 255 - 33, 255 - 8).ToArgb(), inverted.ToArgb());
            }
            finally
            {
                // Closing the main form ends Main's message loop so the thread can finish; Join
                // waits at most ten seconds.
                if (form != null && thread.IsAlive) form.Invoke(new MethodInvoker(form.Close));
                thread.Join(10000);
                // Detaches the program's static Application_ThreadException handler, matched by a
                // delegate built from the same method, so later tests in the process don't keep
                // it.
                Application.ThreadException -= (ThreadExceptionEventHandler)Delegate.CreateDelegate(typeof(ThreadExceptionEventHandler),
                    program.GetMethod("Application_ThreadException", BindingFlags.NonPublic | BindingFlags.Static));
            }
        }

        [Fact]
        public void OpenLoadsThePictureChosenInTheDialog()
        {
            string sFile = Picture("open.png", 40, 30);
            Gui(form =>
            {
                // The file dialog is answered before the click, since the menu handler opens it
                // modally and blocks.
                AnswerFileDialog(sFile);
                Click(form, "openToolStripMenuItem");
                AssertPicture(sFile, Shown());
                // The child must also remember the full path it loaded, which reload and
                // last-loaded rely on.
                Assert.Equal(sFile, MainFormSingleton.ActiveFormChild.LoadedPictureFullQualifiedPath);
            });
        }

        [Fact]
        public void ReloadReadsTheFileAgain()
        {
            string sFile = Picture("reload.png", 40, 30);
            Gui(form =>
            {
                MainFormSingleton.ActiveFormChild.LoadPicture(sFile);
                // Replacing the shown image with a 5 by 5 bitmap means only a real re-read of the
                // file can bring back the 40 by 30 picture.
                MainFormSingleton.ActivePictureBox.BackgroundImage = new Bitmap(5, 5);
                Click(form, "reloadToolStripMenuItem");
                AssertPicture(sFile, Shown());
            });
        }

        [Fact]
        public void SaveWritesTheShownPixels()
        {
            string sFile = Picture("save.png", 40, 30);
            string sSaved = Path.Combine(Dir, "saved.png");
            // Removes a saved file left from an earlier run, so the check below can only read what
            // this save wrote.
            File.Delete(sSaved);
            Gui(form =>
            {
                MainFormSingleton.ActiveFormChild.LoadPicture(sFile);
                // Changing one pixel of the shown bitmap first proves the save writes the shown
                // pixels, not a copy of the loaded file.
                Shown().SetPixel(5, 3, Color.FromArgb(1, 2, 3));
                AnswerFileDialog(sSaved);
                Click(form, "saveToolStripMenuItem");
                using (Bitmap saved = new Bitmap(sSaved))
                {
                    Assert.Equal(Color.FromArgb(1, 2, 3).ToArgb(), saved.GetPixel(5, 3).ToArgb());
                    Assert.Equal(Shown().GetPixel(0, 0).ToArgb(), saved.GetPixel(0, 0).ToArgb());
                }
            });
        }

        [Fact]
        public void OpenCodedShowsTheDecodedPicture()
        {
            string sFile = Picture("coded.png", 40, 30);
            // The test expects the coded copy next to the source, at its path plus "_coded"; the
            // open-coded item must decode it back to the original pixels.
            new BinaryCoder().Code(sFile);
            Gui(form =>
            {
                AnswerFileDialog(sFile + "_coded");
                Click(form, "openCodedToolStripMenuItem");
                AssertPicture(sFile, Shown());
            });
        }

        [Fact]
        public void BatchCoderCodesEveryFileOfTheFolder()
        {
            string sFolder = Path.Combine(Dir, "batch");
            // The folder is recreated empty so the batch run meets only a.bin.
            if (Directory.Exists(sFolder)) Directory.Delete(sFolder, true);
            Directory.CreateDirectory(sFolder);
            File.WriteAllBytes(Path.Combine(sFolder, "a.bin"), new byte[] { 0, 1, 255 });
            Gui(form =>
            {
                OnDialog(d =>
                {
                    // The folder dialog's selected path is set through the private parentDialog
                    // field of its tree view, then OK is pressed, giving the same result as a user
                    // picking the folder.
                    Control tree = Find(d, c => c is TreeView);
                    ((FolderBrowserDialog)tree.GetType().GetField("parentDialog", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tree)).SelectedPath = sFolder;
                    ((Button)Find(d, c => c is Button && c.Text == "OK")).PerformClick();
                });
                Click(form, "batchcoderToolStripMenuItem");
                // Waits for the coded file rather than assuming it exists as soon as the click
                // returns.
                Wait(() => File.Exists(Path.Combine(sFolder, "a.bin_coded")));
            });
            // Each byte b is coded as 255 minus b: 0, 1 and 255 become 255, 254 and 0.
            Assert.Equal(new byte[] { 255, 254, 0 }, File.ReadAllBytes(Path.Combine(sFolder, "a.bin_coded")));
        }

        [Fact]
        public void OpenFromUrlShowsTheServedPicture()
        {
            string sFile = Picture("url.png", 40, 30);
            // Binding to port 0 lets the OS pick a free port; the listener is stopped at once so
            // the HTTP server can take that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int nPort = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // Python's built-in HTTP server serves the temp folder, so url.png is reachable at the
            // URL typed below.
            Process server = Process.Start(new ProcessStartInfo("python3", "-m http.server " + nPort + " --bind 127.0.0.1") { WorkingDirectory = Dir, UseShellExecute = false, RedirectStandardError = true });
            try
            {
                // Tries to connect up to 100 times, 100 ms apart, about ten seconds in all, until
                // the server accepts connections.
                for (int i = 0; i < 100; i++) { try { new TcpClient("127.0.0.1", nPort).Close(); break; } catch (SocketException) { Thread.Sleep(100); } }
                Gui(form =>
                {
                    OnDialog(d =>
                    {
                        Find(d, c => c is TextBox).Text = "http://127.0.0.1:" + nPort + "/url.png";
                        ((Button)Find(d, c => c is Button && c.Text == "OK")).PerformClick();
                    });
                    Click(form, "openFromUrlToolStripMenuItem");
                    AssertPicture(sFile, Shown());
                });
            }
            finally { server.Kill(); }
        }

        [Fact]
        public void DroppedFilesOpenInNewWindows()
        {
            string sFile1 = Picture("drop1.png", 40, 30);
            string sFile2 = Picture("drop2.png", 20, 10);
            Gui(form =>
            {
                DataObject data = new DataObject(DataFormats.FileDrop, new[] { sFile1, sFile2 });
                // OnDragDrop is protected, so it is called through reflection with a file-drop
                // data object holding two paths.
                typeof(Control).GetMethod("OnDragDrop", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(form, new object[] { new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy) });
                Application.DoEvents();
                // One window per dropped file is added to the starting one, giving three; the
                // active one shows the last file, drop2.png.
                Assert.Equal(3, form.MdiChildren.Length);
                AssertPicture(sFile2, Shown());
            });
        }

        [Fact]
        public void CopyPutsThePictureOnTheClipboard()
        {
            // Mono's X11 clipboard gives no image back, so pasting is not tested here.
            string sFile = Picture("clip.png", 40, 30);
            Gui(form =>
            {
                MainFormSingleton.ActiveFormChild.LoadPicture(sFile);
                Click(form, "copyToClipboardToolStripMenuItem");
                Assert.True(Clipboard.ContainsImage());
            });
        }

        [Fact]
        public void SizeItemsScaleThePicture()
        {
            string sFile = Picture("size.png", 64, 32);
            Gui(form =>
            {
                MainFormSingleton.ActiveFormChild.LoadPicture(sFile);
                Click(form, "doubleSizeToolStripMenuItem");
                // Starting from 64 by 32: doubling gives 128 by 64, then half and quarter give 64
                // by 32 and 16 by 8.
                Assert.Equal(new Size(128, 64), Shown().Size);
                Click(form, "halfSizeToolStripMenuItem");
                Click(form, "quarterSizeToolStripMenuItem");
                Assert.Equal(new Size(16, 8), Shown().Size);
                Click(form, "größeToolStripMenuItem1");
                // This item takes 16 by 8 down to 2 by 1, an eighth of each side.
                Assert.Equal(new Size(2, 1), Shown().Size);
                MainFormSingleton.ActiveFormChild.LoadPicture(sFile);
                // The picture is reloaded first, so this item takes 64 by 32 down to 4 by 2, a
                // sixteenth of each side.
                Click(form, "größeToolStripMenuItem2");
                Assert.Equal(new Size(4, 2), Shown().Size);
                Click(form, "originalSizeToolStripMenuItem");
                Assert.Equal(ImageLayout.Center, MainFormSingleton.ActivePictureBox.BackgroundImageLayout);
            });
        }

        [Fact]
        public void WindowMenuCreatesArrangesAndClosesWindows()
        {
            string sFile = Picture("window.png", 40, 30);
            Gui(form =>
            {
                MainFormSingleton.ActiveFormChild.LoadPicture(sFile);
                // Marking pixel (0,0) before the copy shows that the new window copies the shown
                // bitmap, not the file on disk.
                Shown().SetPixel(0, 0, Color.FromArgb(9, 9, 9));
                Click(form, "newWindowopenCopyToolStripMenuItem");
                Assert.Equal(Color.FromArgb(9, 9, 9).ToArgb(), Shown().GetPixel(0, 0).ToArgb());
                Click(form, "neuesFensterToolStripMenuItem");
                // The starting window, the copy and the new empty window make three.
                Assert.Equal(3, form.MdiChildren.Length);
                Click(form, "tileVerticalToolStripMenuItem");
                Click(form, "minimizeAllToolStripMenuItem");
                Assert.All(form.MdiChildren, f => Assert.Equal(FormWindowState.Minimized, f.WindowState));
                Click(form, "normalSizeToolStripMenuItem");
                ToolStripMenuItem opened = Field<ToolStripMenuItem>(form, "openedWindowsToolStripMenuItem");
                // The open-windows drop-down is filled when shown, so it is opened and the events
                // pumped before its three entries are counted.
                opened.ShowDropDown();
                Application.DoEvents();
                Assert.Equal(3, opened.DropDownItems.Count);
                opened.HideDropDown();
                Click(form, "childsToolStripMenuItem");
                Assert.Contains(form.MdiChildren, f => f is FormChildList);
                Assert.IsType<FormChildList>(form.ActiveMdiChild);
                // Even with the list window active, an active picture box must still be known.
                Assert.NotNull(MainFormSingleton.ActivePictureBox);
                Click(form, "closeAllChildsToolStripMenuItem");
                Application.DoEvents();
                Assert.Empty(form.MdiChildren);
            });
        }

        [Fact]
        public void LastLoadedOpensTheFileInANewWindow()
        {
            string sFile = Picture("last.png", 40, 30);
            Gui(form =>
            {
                MainFormSingleton.ActiveFormChild.LoadPicture(sFile);
                Click(form, "newWindowlastLoadedToolStripMenuItem");
                Assert.Equal(2, form.MdiChildren.Length);
                AssertPicture(sFile, Shown());
                Click(form, "closeAllChildsButActiveToolStripMenuItem");
                Application.DoEvents();
                Assert.Single(form.MdiChildren);
            });
        }

        [Fact]
        public void SettingsTogglesPersistAfterSave()
        {
            // Settings is internal, so its Default instance is read through reflection; Reload
            // below discards in-memory values and reads the saved ones back.
            ApplicationSettingsBase settings = (ApplicationSettingsBase)typeof(Form1).Assembly.GetType("ImageRecognition2.Properties.Settings")
                .GetProperty("Default").GetValue(null);
            string[] aItem = { "openNewWindowAfterActionToolStripMenuItem", "tileHorizontalAfterActionHorizontalTeilenToolStripMenuItem", "tileVerticalAfterActionStripMenuItem", "defaultFileDialogToolStripMenuItem" };
            bool[] aBefore = null;
            Gui(form =>
            {
                // The starting states are recorded so the test works whatever earlier runs left
                // saved.
                aBefore = aItem.Select(s => Field<ToolStripMenuItem>(form, s).Checked).ToArray();
                foreach (string s in aItem) Click(form, s);
                Click(form, "automaticToolStripMenuItem");
                Assert.True(Field<ToolStripMenuItem>(form, "automaticToolStripMenuItem").Checked);
                Click(form, "saveToolStripMenuItem1");
            });
            settings.Reload();
            Gui(form =>
            {
                // After saving and reloading, each of the four items must show the inverse of its
                // starting state, and the shared open-new-window flag must follow the first item.
                Assert.Equal(aBefore.Select(b => !b), aItem.Select(s => Field<ToolStripMenuItem>(form, s).Checked));
                Assert.Equal(!aBefore[0], GuiHelper.m_bOpenNewChildOnAction);
                // The items are toggled back and saved again, restoring the settings for other
                // tests.
                foreach (string s in aItem) Click(form, s);
                Click(form, "saveToolStripMenuItem1");
            });
        }

        [Fact]
        public void AnalysisShowsImageInfoAndStatistics()
        {
            string sFile = Picture("info.png", 40, 30);
            Gui(form =>
            {
                MainFormSingleton.ActiveFormChild.LoadPicture(sFile);
                Click(form, "histogrammToolStripMenuItem");
                Click(form, "imageInfoToolStripMenuItem");
                Assert.Contains(form.MdiChildren, f => f is FormImageInfo);
                foreach (Form f in form.MdiChildren.OfType<FormImageInfo>()) f.Close();
                Click(form, "toolStripMenuItem37");
                FormStatistics statistics = form.MdiChildren.OfType<FormStatistics>().Single();
                ListView list = (ListView)Find(statistics, c => c is ListView);
                // Row three's first value column must be the pixel count, 40 times 30 = 1200.
                Assert.Equal("1200", list.Items[3].SubItems[1].Text);
                int nMaxRed = 0;
                // Red depends only on x, so the maximum over row 0 is the maximum over the
                // picture: x = 36 gives 252.
                using (Bitmap bmp = new Bitmap(sFile))
                    for (int x = 0; x < bmp.Width; x++) nMaxRed = Math.Max(nMaxRed, bmp.GetPixel(x, 0).R);
                Assert.Equal(nMaxRed.ToString(), list.Items[0].SubItems[2].Text);
            });
        }
    
        [Fact]
        public void TestButtonsRunOnThePicture()
        {
            // cbTest follows the outline of a black object met in column 250.
            string sFile = Picture("buttons.png", 300, 40);
            using (Bitmap bmp = new Bitmap(sFile))
            {
                // The black rectangle covers columns 240 to 269 and rows 10 to 29, so column 250
                // meets it.
                using (Graphics g = Graphics.FromImage(bmp)) g.FillRectangle(Brushes.Black, 240, 10, 30, 20);
                // The changed copy goes to a second file with ".png" appended, keeping the plain
                // gradient file apart.
                bmp.Save(sFile + ".png", ImageFormat.Png);
            }
            sFile += ".png";
            Gui(form =>
            {
                foreach (string sButton in new[] { "cbMisc", "cbTest", "cbTest2", "cbTest3", "cbTest4", "cbTest5", "cbColorBlobExtractor", "cbTest6" })
                {
                    // Reloading before each button makes each one start from the unchanged picture
                    // rather than the previous button's output.
                    MainFormSingleton.ActiveFormChild.LoadPicture(sFile);
                    Click(form, sButton);
                }
                Bitmap shown = Shown();
                // After the last button, every seventh pixel of row 5 must be pure white or black.
                for (int x = 1; x < shown.Width; x += 7)
                    Assert.Contains(shown.GetPixel(x, 5).ToArgb(), new[] { Color.White.ToArgb(), Color.Black.ToArgb() });
                // cbTest3 balances a picture without blue: red and green get the same mean
                using (Bitmap bmp = new Bitmap(4, 4))
                {
                    using (Graphics g = Graphics.FromImage(bmp)) g.Clear(Color.FromArgb(200, 100, 0));
                    bmp.Save(sFile, ImageFormat.Png);
                }
                MainFormSingleton.ActiveFormChild.LoadPicture(sFile);
                Click(form, "cbTest3");
                // A uniform (200,100,0) picture has means red 200 and green 100; after balancing,
                // green is raised to 200.
                Assert.Equal(Color.FromArgb(200, 200, 0).ToArgb(), Shown().GetPixel(1, 1).ToArgb());
            });
        }
    }
}
