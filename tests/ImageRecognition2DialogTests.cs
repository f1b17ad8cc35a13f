/*
 * Drives the desktop program's dialogs end to end: each test builds a small bitmap or file, puts
 * it into the active picture box, clicks a Form1 menu item by name and checks pixels of the
 * picture or window the action leaves behind. Dialogs that run while the click is in progress get
 * an OnDialog callback, registered before that click, which fills in the dialog and confirms or
 * closes it; windows that stay open afterwards are fetched with Newest. Show writes and Active
 * reads the main form's active picture box, and every file helper writes into the shared folder
 * Dir. The AVI helper assembles a small RIFF file byte by byte, so the video dialog can be opened
 * without external media.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ImageRecognition2;
using ImageRecognition2.CustomControls;
using ImageRecognition2.Forms;
using Xunit;
using static Tests.DesktopProgram;

namespace Tests
{
    /// <summary>
    /// The desktop program's dialogs (analysis, 3D, video, image acquiring, script, masks), each
    /// opened through the Form1 item that opens it (needs DISPLAY).
    /// </summary>
    public class ImageRecognition2DialogTests : IClassFixture<PictureSearchSite>
    {
        /// <summary>
        /// Every test that writes files uses this folder, and the file names are fixed, so later
        /// saves overwrite earlier ones and a folder listing can show files left by other tests.
        /// </summary>
        static readonly string Dir = Path.Combine(Path.GetTempPath(), "dlg005tests");

        #region Helpers
        /// <summary>
        /// Searches the whole control tree (searchAllChildren is true) and takes the first match; a
        /// missing name throws IndexOutOfRangeException instead of returning null, and a control of
        /// another type throws InvalidCastException.
        /// </summary>
        static T Get<T>(Control _form, string _sName) where T : Control
        {
            return (T)_form.Controls.Find(_sName, true)[0];
        }

        /// <summary>
        /// PerformClick raises the button's Click handler; DoEvents then lets messages posted by
        /// that handler, such as repaints or window activation, run before the test inspects the
        /// result.
        /// </summary>
        static void Press(Control _form, string _sButton)
        {
            Get<Button>(_form, _sButton).PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// Takes the last matching entry of Application.OpenForms, the form of that type opened
        /// most recently; with none open, Last throws.
        /// </summary>
        static T Newest<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().Last();
        }

        /// <summary>
        /// The active picture box changes whenever an action opens a new child window, so tests
        /// read Active again after each click instead of keeping the bitmap.
        /// </summary>
        static Bitmap Active
        {
            get { return (Bitmap)MainFormSingleton.ActivePictureBox.BackgroundImage; }
        }

        /// <summary>
        /// Sets the active picture directly, without a file dialog; this is how each test feeds its
        /// input to the menu actions.
        /// </summary>
        static void Show(Bitmap _bitmap)
        {
            MainFormSingleton.ActivePictureBox.BackgroundImage = _bitmap;
        }

        /// <summary>
        /// 32bpp ARGB with an opaque Clear colour gives every pixel alpha 255, which the ToArgb
        /// comparisons against Color values rely on.
        /// </summary>
        static Bitmap Filled(int _nWidth, int _nHeight, Color _color)
        {
            Bitmap bitmap = new Bitmap(_nWidth, _nHeight, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(bitmap)) g.Clear(_color);
            return bitmap;
        }

        /// <summary>Left half red, right half blue (each half 10 wide).</summary>
        static Bitmap SideBySide()
        {
            Bitmap bitmap = Filled(20, 8, Color.Red);
            // The rectangle starts at x 10 and is 10 wide, covering columns 10..19, so the split
            // lies exactly at half of the 20 width.
            using (Graphics g = Graphics.FromImage(bitmap)) g.FillRectangle(Brushes.Blue, 10, 0, 10, 8);
            return bitmap;
        }

        /// <summary>Even rows red, odd rows blue.</summary>
        static Bitmap Interlaced()
        {
            Bitmap bitmap = Filled(6, 6, Color.Red);
            // y runs 1, 3, 5, so only the odd rows turn blue.
            for (int y = 1; y < 6; y += 2) for (int x = 0; x < 6; x++) bitmap.SetPixel(x, y, Color.Blue);
            return bitmap;
        }

        static string Save(Bitmap _bitmap, string _sName)
        {
            // CreateDirectory does nothing when the folder already exists, so every call may
            // create it.
            Directory.CreateDirectory(Dir);
            string sFile = Path.Combine(Dir, _sName);
            _bitmap.Save(sFile, ImageFormat.Png);
            return sFile;
        }

        /// <summary>
        /// Writes one RIFF chunk: the four ASCII id bytes, the payload length as a little-endian
        /// Int32, then the payload. No pad byte is added, so later chunks stay word aligned only
        /// while payloads have even lengths; every payload built here is even, for example each
        /// frame is 8*4*3 = 96 bytes.
        /// </summary>
        static void Chunk(BinaryWriter _writer, string _sId, byte[] _aData)
        {
            _writer.Write(Encoding.ASCII.GetBytes(_sId));
            _writer.Write(_aData.Length);
            _writer.Write(_aData);
        }

        /// <summary>
        /// Builds a LIST or RIFF body: the four-character type followed by already encoded
        /// sub-chunks. Exactly four type bytes are written, so a shorter type throws, which is why
        /// "AVI " keeps its trailing space.
        /// </summary>
        static byte[] List(string _sType, params byte[][] _aParts)
        {
            MemoryStream stream = new MemoryStream();
            stream.Write(Encoding.ASCII.GetBytes(_sType), 0, 4);
            foreach (byte[] part in _aParts) stream.Write(part, 0, part.Length);
            return stream.ToArray();
        }

        /// <summary>
        /// Runs the lambda against a fresh MemoryStream and returns its bytes, so nested chunks are
        /// built inside out and each length is known before the enclosing chunk is written.
        /// </summary>
        static byte[] Bytes(Action<BinaryWriter> _write)
        {
            MemoryStream stream = new MemoryStream();
            _write(new BinaryWriter(stream));
            return stream.ToArray();
        }

        /// <summary>
        /// An uncompressed 24-bit AVI of 3 frames 8x4: frame i is gray 100*i, with its pixel (i, 0)
        /// white.
        /// </summary>
        static string Avi()
        {
            const int W = 8, H = 4, N = 3;
            // The avih payload is 14 Int32 values, 56 bytes, with the frame count N and the size W
            // by H among them.
            byte[] avih = Bytes(w => { foreach (int n in new[] { 40000, 0, 0, 0x10, N, 0, 1, 0, W, H, 0, 0, 0, 0 }) w.Write(n); });
            // The strh payload is the eight bytes "vidsDIB ", ten Int32 values and four zero Int16
            // values: 8 + 40 + 8 = 56 bytes, with N and the frame size W*H*3 = 96 among the
            // values.
            byte[] strh = Bytes(w => { w.Write(Encoding.ASCII.GetBytes("vidsDIB ")); foreach (int n in new[] { 0, 0, 0, 1, 25, 0, N, W * H * 3, -1, 0 }) w.Write(n); w.Write(new short[4].SelectMany(BitConverter.GetBytes).ToArray()); });
            // The strf payload is a 40-byte bitmap info header: size 40, width, height, one plane,
            // 24 bits per pixel, then six Int32 values including the 96-byte image size. A
            // positive height means rows stored bottom-up, so the loop below finds the top row at
            // the end of each frame.
            byte[] strf = Bytes(w => { w.Write(40); w.Write(W); w.Write(H); w.Write((short)1); w.Write((short)24); foreach (int n in new[] { 0, W * H * 3, 0, 0, 0, 0 }) w.Write(n); });
            byte[] movi = Bytes(w =>
            {
                w.Write(Encoding.ASCII.GetBytes("movi"));
                for (int i = 0; i < N; i++)
                {
                    // Frame i starts as 96 bytes of gray 100*i, so the three frames are gray 0,
                    // 100 and 200.
                    byte[] frame = Enumerable.Repeat((byte)(100 * i), W * H * 3).ToArray();
                    int nTopRow = (H - 1) * W * 3; // rows are stored bottom-up
                    // Pixel x of the top row starts at byte nTopRow + 3x; with nTopRow = 3*8*3 =
                    // 72, frame 1 sets bytes 75, 76 and 77 to 255.
                    frame[nTopRow + i * 3] = frame[nTopRow + i * 3 + 1] = frame[nTopRow + i * 3 + 2] = 255;
                    Chunk(w, "00db", frame);
                }
            });
            // The header list nests avih and a strl list that holds strh and strf, and it is built
            // completely before the file is opened because each outer length needs the inner
            // sizes.
            byte[] hdrl = List("hdrl", Bytes(w => Chunk(w, "avih", avih)), Bytes(w => Chunk(w, "LIST", List("strl", Bytes(x => Chunk(x, "strh", strh)), Bytes(x => Chunk(x, "strf", strf))))));
            Directory.CreateDirectory(Dir);
            string sFile = Path.Combine(Dir, "video.avi");
            using (BinaryWriter writer = new BinaryWriter(File.Create(sFile)))
            {
                // The RIFF chunk wraps the form type "AVI " and the hdrl and movi lists, in that
                // order.
                Chunk(writer, "RIFF", List("AVI ", Bytes(w => Chunk(w, "LIST", hdrl)), Bytes(w => Chunk(w, "LIST", movi))));
            }
            return sFile;
        }
        #endregion

        #region Analysis
        [Fact]
        public void BrightnessProfile_ShowsTheColumnMeansAndHandsTheGraphBack()
        {
            Gui(form =>
            {
                // columns: black, white, and half black / half white: luminance means 0, 255, 128 (127.5 rounded)
                Bitmap bitmap = Filled(3, 2, Color.Black);
                bitmap.SetPixel(1, 0, Color.White); bitmap.SetPixel(1, 1, Color.White); bitmap.SetPixel(2, 0, Color.White);
                Show(bitmap);
                Click(form, "brightnessGradientLeftRightToolStripMenuItem");
                FormProfile profile = Newest<FormProfile>();
                Bitmap graph = (Bitmap)profile.Bitmap;
                // One column per picture column and 256 rows, one per brightness level.
                Assert.Equal(new Size(3, 256), graph.Size);
                // The white bar of a column starts at row 256 minus its mean: column 1 (mean 255)
                // is white from row 1, column 2 (mean 128) from row 128 while row 127 stays black,
                // and column 0 (mean 0) has no white, so row 255 stays black.
                Assert.Equal(Color.Black.ToArgb(), graph.GetPixel(0, 255).ToArgb());
                Assert.Equal(Color.White.ToArgb(), graph.GetPixel(1, 1).ToArgb());
                Assert.Equal(Color.White.ToArgb(), graph.GetPixel(2, 256 - 128).ToArgb());
                Assert.Equal(Color.Black.ToArgb(), graph.GetPixel(2, 255 - 128).ToArgb());
                // Assert.Same checks reference identity, so cbGetPicture must hand back the graph
                // object itself, not a copy with equal pixels.
                Press(profile, "cbGetPicture");
                Assert.Same(graph, MainFormSingleton.ActivePictureBox.BackgroundImage);
            });
        }

        [Fact]
        public void LuminanceProfile_TakesTheMiddleRow()
        {
            Gui(form =>
            {
                Bitmap bitmap = Filled(2, 3, Color.White);
                bitmap.SetPixel(0, 1, Color.Black);
                Show(bitmap);
                Bitmap graph = null;
                // Here the profile comes up inside OnDialog, so the graph is captured in the
                // callback before the dialog is closed.
                OnDialog(d => { graph = (Bitmap)((FormProfile)d).Bitmap; d.Close(); });
                Click(form, "luminanceProfileToolStripMenuItem");
                // Only the middle row has a black pixel, at x 0, so an empty column 0 next to a
                // full column 1 shows that row 1 was read; rows 0 and 2 are all white and would
                // fill both columns.
                Assert.Equal(Color.Black.ToArgb(), graph.GetPixel(0, 255).ToArgb());
                Assert.Equal(Color.White.ToArgb(), graph.GetPixel(1, 1).ToArgb());
            });
        }

        [Fact]
        public void PixelScanner_ShowsThePixelValues()
        {
            Gui(form =>
            {
                Bitmap bitmap = Filled(4, 4, Color.White);
                bitmap.SetPixel(2, 3, Color.FromArgb(10, 20, 30));
                Show(bitmap);
                string sText = null;
                // ShowPixel(2, 3) is called directly instead of moving the mouse, and (2, 3) is
                // the only pixel that is not white, so the label must show 10, 20, 30.
                OnDialog(d => { ((FormPixelScanner)d).ShowPixel(2, 3); sText = Get<Label>(d, "lbPixel").Text; d.Close(); });
                Click(form, "pixelscannerToolStripMenuItem");
                Assert.Equal("X: 2 Y: 3  A: 255 R: 10 G: 20 B: 30", sText);
            });
        }

        [Fact]
        public void ColorSamples_AClickIntoTheZoomedPictureSamplesThatPixel()
        {
            Gui(form =>
            {
                // a 2x1 picture zoomed into the box: left pixel red, right pixel blue
                Bitmap bitmap = Filled(2, 1, Color.Red);
                bitmap.SetPixel(1, 0, Color.Blue);
                Show(bitmap);
                Click(form, "colorSamplesToolStripMenuItem");
                FormColorSample samples = Newest<FormColorSample>();
                Control box = MainFormSingleton.ActivePictureBox;
                // The click lands at three quarters of the box width, inside the right half where
                // the zoomed pixel (1, 0) is drawn, whatever size the box has.
                MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, box.ClientSize.Width * 3 / 4, box.ClientSize.Height / 2, 0);
                // OnMouseClick is protected, so reflection calls it to raise the box's MouseClick
                // handlers as a real click would.
                typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { click });
                ListView list = Get<ListView>(samples, "listView1");
                // The first sample's text holds the picture coordinate, and its second column
                // holds the channel values.
                Assert.Equal("1, 0", list.Items[0].Text);
                Assert.Equal("A: 255 R: 0 G: 0 B: 255", list.Items[0].SubItems[1].Text);
            });
        }

        [Fact]
        public void Analyse_DrawsALineBetweenTheFirstAndLastBorderOfARow()
        {
            Gui(form =>
            {
                Bitmap bitmap = Filled(10, 5, Color.White);
                // The black block spans x 3..6 and y 1..3 of the white picture.
                using (Graphics g = Graphics.FromImage(bitmap)) g.FillRectangle(Brushes.Black, 3, 1, 4, 3);
                Show(bitmap);
                Click(form, "analyseToolStripMenuItem");
                // row 2 borders at x = 3 (white->black) and x = 7 (black->white)
                Assert.Equal(Color.Red.ToArgb(), Active.GetPixel(5, 2).ToArgb());
                // x 8 lies past the last border, so the red line must stop before it.
                Assert.Equal(Color.White.ToArgb(), Active.GetPixel(8, 2).ToArgb());
            });
        }

        [Fact]
        public void SimpleBlobExtractor_ColoursTheBlobs()
        {
            Gui(form =>
            {
                Bitmap bitmap = Filled(10, 6, Color.White);
                // The black block spans x 2..4 and y 2..3, so (3, 3) lies inside it.
                using (Graphics g = Graphics.FromImage(bitmap)) g.FillRectangle(Brushes.Black, 2, 2, 3, 2);
                Show(bitmap);
                Click(form, "simpleBlobExtractorToolStripMenuItem");
                // The two checks pass only if the blob gets a colour that is neither black nor the
                // background colour read at (0, 0).
                Assert.NotEqual(Color.Black.ToArgb(), Active.GetPixel(3, 3).ToArgb());
                Assert.NotEqual(Active.GetPixel(0, 0).ToArgb(), Active.GetPixel(3, 3).ToArgb());
            });
        }
        #endregion

        #region 3D
        [Fact]
        public void Load3dPic_BuildsTheAnaglyphOfTwoPictures()
        {
            Gui(form =>
            {
                // Both pictures are 4x3, so the result must keep that size.
                string sLeft = Save(Filled(4, 3, Color.Red), "left.png"), sRight = Save(Filled(4, 3, Color.Blue), "right.png");
                OnDialog(d =>
                {
                    // Each file answer is set before the load button that opens the file dialog.
                    AnswerFileDialog(sLeft);
                    Press(d, "cbLoadPictureLeft");
                    AnswerFileDialog(sRight);
                    Press(d, "cbLoadPictureRight");
                    // a crop by no number, or by the whole width, leaves the left picture as it is
                    foreach (string sCrop in new[] { "x", "4" })
                    {
                        Get<TextBox>(d, "tbLeft").Text = sCrop;
                        Press(d, "cbLeftLeft");
                    }
                    Press(d, "button1");
                    Press(d, "cbOK");
                });
                Click(form, "open3dPicToolStripMenuItem");
                // true colour: red from the left picture's gray (76), blue from the right picture's (29)
                Assert.Equal(new Size(4, 3), Active.Size);
                Assert.Equal(76, Active.GetPixel(1, 1).R);
                Assert.Equal(29, Active.GetPixel(1, 1).B);
            });
        }

        [Fact]
        public void ExtractAnaglyph_CombinesTheTwoHalvesOfASideBySidePicture()
        {
            Gui(form =>
            {
                Show(SideBySide());
                Click(form, "extractAnaglyphToolStripMenuItem");
                // gray compare: red from the left half's gray (red: 76), green and blue from the right half's (blue: 29)
                Assert.Equal(new Size(10, 8), Active.Size);
                // (9, 7) is the bottom-right pixel of the 10x8 result, the last column and row of
                // each 10-wide half.
                Assert.Equal(Color.FromArgb(76, 29, 29).ToArgb(), Active.GetPixel(9, 7).ToArgb());
            });
        }

        [Fact]
        public void ExtractDisparityMap_ComparesTheTwoHalves()
        {
            Gui(form =>
            {
                Show(SideBySide());
                Click(form, "extractDisparityMapToolStripMenuItem");
                // The result is 10x8, the size of one half of the 20x8 input.
                Assert.Equal(new Size(10, 8), Active.Size);
            });
        }

        [Fact]
        public void ExtractLeftRightJps_PutsEachHalfIntoAWindow()
        {
            Gui(form =>
            {
                Show(SideBySide());
                Bitmap left = Active;
                Click(form, "extractLeftRightJPSToolStripMenuItem");
                Bitmap right = Active;
                Assert.Equal(new Size(10, 8), right.Size);
                // The active window shows the right half, blue everywhere; (9, 7) is its last
                // pixel.
                Assert.Equal(Color.Blue.ToArgb(), right.GetPixel(9, 7).ToArgb());
                Bitmap first = (Bitmap)form.MdiChildren.OfType<FormChild>().First().pictureBox1.BackgroundImage;
                Assert.Equal(Color.Red.ToArgb(), first.GetPixel(9, 7).ToArgb());
            });
        }

        [Fact]
        public void DeAnaglyph_ShowsTheTwoViewsInTwoWindows()
        {
            Gui(form =>
            {
                Show(Filled(4, 4, Color.FromArgb(200, 50, 60)));
                Click(form, "deanaglyphToolStripMenuItem");
                Assert.Equal(2, form.MdiChildren.OfType<FormChild>().Count());
                Assert.Equal(new Size(4, 4), Active.Size);
            });
        }

        [Fact]
        public void ExtractLeftRightInterlaced_SplitsTheEvenAndOddRows()
        {
            Gui(form =>
            {
                Show(Interlaced());
                Click(form, "extractLeftRightInterlacedToolStripMenuItem");
                Bitmap odd = Active;
                Bitmap even = (Bitmap)form.MdiChildren.OfType<FormChild>().First().pictureBox1.BackgroundImage;
                // In Interlaced every even row is red and every odd row blue, so a red sample in
                // one picture and a blue sample in the other show which rows went where; the
                // sampled positions need not match.
                Assert.Equal(Color.Red.ToArgb(), even.GetPixel(2, 3).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), odd.GetPixel(2, 2).ToArgb());
            });
        }

        [Fact]
        public void InterlacedToAnaglyph_TakesTheEvenRowsForTheLeftEye()
        {
            Gui(form =>
            {
                Show(Interlaced());
                Click(form, "interlacedToAnaglyphToolStripMenuItem");
                // gray compare: red = gray of red (76), green and blue = gray of blue (29), in every row
                Assert.Equal(Color.FromArgb(76, 29, 29).ToArgb(), Active.GetPixel(1, 3).ToArgb());
            });
        }
        #endregion

        #region Image acquiring
        [Fact]
        public void LocalPath_TakesTheChosenPictureOfTheFolder()
        {
            // The files are saved before Gui starts, so they already exist when ShowDirectory
            // lists Dir.
            Save(Filled(5, 4, Color.Red), "a.png");
            Save(Filled(6, 3, Color.Lime), "b.png");
            Gui(form =>
            {
                OnDialog(d =>
                {
                    ((ImageAcquiring.FormDirectoryAcquiring)d).ShowDirectory(Dir);
                    ListView list = Get<ListView>(d, "listView1");
                    // Dir also holds files that other tests saved, so only a.png and b.png are
                    // compared, and a.png must come before b.png.
                    Assert.Equal(new[] { "a.png", "b.png" }, list.Items.Cast<ListViewItem>().Select(i => i.Text).Where(t => t == "a.png" || t == "b.png"));
                    list.Items.Cast<ListViewItem>().First(i => i.Text == "b.png").Selected = true;
                    Press(d, "cbOK");
                });
                Click(form, "localPathToolStripMenuItem");
                // b.png is 6x3 and a.png 5x4, so (5, 2) exists only in b.png: it must be lime, and
                // with a.png loaded GetPixel would throw.
                Assert.Equal(Color.Lime.ToArgb(), Active.GetPixel(5, 2).ToArgb());
            });
        }

        [Fact]
        public void LocalPath_EnterInThePathBoxListsTheFolder()
        {
            Save(Filled(5, 4, Color.Red), "a.png");
            Gui(form =>
            {
                bool bListed = false;
                OnDialog(d =>
                {
                    TextBox path = Get<TextBox>(d, "tbPath");
                    path.Text = Dir;
                    // Enter (WM_KEYDOWN) as the message loop hands it on: to the dialog keys, then to the box
                    Message m = Message.Create(path.Handle, 0x100, (IntPtr)Keys.Enter, IntPtr.Zero);
                    // PreProcessMessage returns true when the form handles Enter as a dialog key;
                    // only when it returns false does the box's protected WndProc, reached by
                    // reflection, get the key.
                    if (!path.PreProcessMessage(ref m)) typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(path, new object[] { m });
                    // d.Visible requires the dialog to still be open after Enter, so Enter must
                    // list the folder rather than confirm or close the dialog.
                    bListed = d.Visible && Get<ListView>(d, "listView1").Items.Cast<ListViewItem>().Any(i => i.Text == "a.png");
                    d.Close();
                });
                Click(form, "localPathToolStripMenuItem");
                Assert.True(bListed);
            });
        }

        [Fact]
        public void Screenshot_TakesTheScreen()
        {
            Gui(form =>
            {
                Size screen = Screen.PrimaryScreen.Bounds.Size;
                // The borderless 100x80 marker starts 120 pixels left of and 90 above the
                // bottom-right screen corner, covering x W-120..W-21 and y H-90..H-11.
                Form marker = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(screen.Width - 120, screen.Height - 90), Size = new Size(100, 80), BackColor = Color.Magenta, FormBorderStyle = FormBorderStyle.None };
                marker.Show();
                // The capture is taken inside the dialog, after the marker is already on screen.
                OnDialog(d => { Press(d, "cbCapture"); Press(d, "cbOK"); });
                Click(form, "screenshotToolStripMenuItem");
                Assert.Equal(screen, Active.Size);
                // (W-70, H-50) is 50 pixels in from the marker's left edge and 40 down from its
                // top, its centre.
                Assert.Equal(Color.Magenta.ToArgb(), Active.GetPixel(screen.Width - 70, screen.Height - 50).ToArgb());
            });
        }

        [Fact]
        public void Webcam_TakesAFrameOfTheCamera()
        {
            Gui(form =>
            {
                OnDialog(d =>
                {
                    // Waits until the preview shows a frame, so cbTakePicture has a frame to take.
                    Wait(() => Get<PictureBox>(d, "pictureBox1").Image != null);
                    Press(d, "cbTakePicture");
                    Press(d, "cbOK");
                });
                Click(form, "webcamCapturingDeviceToolStripMenuItem");
                // the stand-in camera's frame: eight colour bars
                Assert.Equal(new Size(320, 240), Active.Size);
                // Samples x 20, 60, ..., 300 in row 100, the centre of each 40-wide bar of the
                // 320-wide frame; eight distinct values mean eight bars.
                Assert.Equal(8, Enumerable.Range(0, 8).Select(i => Active.GetPixel(i * 40 + 20, 100).ToArgb()).Distinct().Count());
            });
        }

        [Fact]
        public void OnlineSearch_TakesTheChosenPicture()
        {
            Gui(form =>
            {
                OnDialog(d =>
                {
                    ComboBox platform = Get<ComboBox>(d, "cobPlatform");
                    // The platform is picked by display text, so the item's ToString must read
                    // Flickr.
                    platform.SelectedItem = platform.Items.Cast<object>().First(o => o.ToString() == "Flickr");
                    Get<ComboBox>(d, "tbSearch").Text = "tree";
                    Press(d, "cbStart");
                    Control panel = Get<Panel>(d, "panel1");
                    // Results arrive asynchronously; this polls until the first control in panel1
                    // has its picture.
                    Wait(() => panel.Controls.Count > 0 && panel.Controls[0].BackgroundImage != null);
                    // Registered before the double click that opens the enlarged view, which is
                    // then closed at once.
                    OnDialog(enlarged => enlarged.Close());
                    // OnDoubleClick is protected, so reflection raises DoubleClick on the first
                    // result before cbOK confirms the dialog.
                    typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(panel.Controls[0], new object[] { EventArgs.Empty });
                    Press(d, "cbOK");
                });
                Click(form, "onlineToolStripMenuItem");
                Color c = Active.GetPixel(20, 15);
                // Accepts any strongly green pixel (G above 100, R and B below 40) instead of an
                // exact colour; c.ToString() becomes the failure message.
                Assert.True(c.G > 100 && c.R < 40 && c.B < 40, c.ToString());
            });
        }
        #endregion

        #region Script
        /// <summary>Writes the filter list, shows a picture and opens the script window.</summary>
        static Form OpenScript(Form1 _form, Bitmap _bitmap)
        {
            // The filter list is written before the script window opens, and
            // Script_RunsTheTypedFilterOnTheActivePicture reads that file afterwards.
            Click(_form, "updateFilterlistToolStripMenuItem");
            // The picture is shown before the script window opens, so the script acts on it.
            Show(_bitmap);
            Click(_form, "skriptToolStripMenuItem");
            // ImageRecognition2's FormScript (Scripter holds a class of the same name)
            return Application.OpenForms.Cast<Form>().Last(f => f.GetType().FullName == "ImageRecognition2.Forms.FormScript" && f.GetType().Assembly == typeof(Form1).Assembly);
        }

        [Fact]
        public void Script_RunsTheTypedFilterOnTheActivePicture()
        {
            Gui(form =>
            {
                Form script = OpenScript(form, Filled(3, 3, Color.FromArgb(10, 20, 30)));
                Assert.Contains("LowLevelGraphics.Filter.Invert", File.ReadAllLines(ImageRecognition2Definitions.FilterTypeStringListFile));
                Get<ComboBox>(script, "comboBox1").Text = "Invert";
                Press(script, "cbExecuteSelectedFilter");
                // Invert maps each channel c to 255 - c, so 10, 20, 30 becomes 245, 235, 225.
                Assert.Equal(Color.FromArgb(245, 235, 225).ToArgb(), Active.GetPixel(1, 1).ToArgb());
                // a filter added and then deleted no longer runs with the added filters
                Press(script, "cbAdd");
                Press(script, "cbDelete");
                // After add and delete the added list must be empty, so the picture keeps 245,
                // 235, 225; a leftover Invert would turn it back to 10, 20, 30.
                Press(script, "cbExecuteAddedFilters");
                Assert.Equal(Color.FromArgb(245, 235, 225).ToArgb(), Active.GetPixel(1, 1).ToArgb());
            });
        }

        [Fact]
        public void Script_PropertyGridChangeRunsTheFilterAgain()
        {
            Gui(form =>
            {
                Form script = OpenScript(form, Filled(3, 3, Color.FromArgb(10, 20, 30)));
                Get<ComboBox>(script, "comboBox1").Text = "Invert";
                Press(script, "cbPropertyGrid");
                PropertyGrid grid = Get<PropertyGrid>(script, "propertyGrid1");
                // OnPropertyValueChanged is protected; reflection raises PropertyValueChanged with
                // a null item and old value, which must still run the selected filter again.
                typeof(PropertyGrid).GetMethod("OnPropertyValueChanged", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(grid, new object[] { new PropertyValueChangedEventArgs(null, null) });
                // A single run leaves the picture inverted once, at 245, 235, 225.
                Assert.Equal(Color.FromArgb(245, 235, 225).ToArgb(), Active.GetPixel(1, 1).ToArgb());
            });
        }

        [Fact]
        public void Script_CompilesAndRunsTheScript()
        {
            Gui(form =>
            {
                Form script = OpenScript(form, Filled(3, 3, Color.FromArgb(10, 20, 30)));
                // radCompile selects the compiling path for the C# text in textBox1.
                Get<TextBox>(script, "textBox1").Text = "new Invert().Execute(_bitmap)";
                Get<RadioButton>(script, "radCompile").Checked = true;
                Press(script, "cbExecute");
                Assert.Equal(Color.FromArgb(245, 235, 225).ToArgb(), Active.GetPixel(1, 1).ToArgb());
            });
        }

        [Fact]
        public void Script_InterpretsTheScript()
        {
            Gui(form =>
            {
                Form script = OpenScript(form, Filled(3, 3, Color.FromArgb(10, 20, 30)));
                // Unlike the compile test, no radio button is changed here; the text goes into
                // textBox2.
                Get<TextBox>(script, "textBox2").Text = "Invert";
                Press(script, "cbExecute");
                Assert.Equal(Color.FromArgb(245, 235, 225).ToArgb(), Active.GetPixel(1, 1).ToArgb());
            });
        }

        [Fact]
        public void Script_RunsTheFilterOnTheTickedChannelsWhereTheMaskIsWhite()
        {
            Gui(form =>
            {
                Show(Filled(2, 1, Color.Black));
                // Active is the bitmap just shown, so SetPixel changes it in place: white at x 0,
                // black at x 1.
                Active.SetPixel(0, 0, Color.White);
                Click(form, "maskeToolStripMenuItem");
                FormMask mask = Newest<FormMask>();
                Press(mask, "cbNewWindow");
                mask.Close();
                // Activating the first FormChild makes its picture box the active one before
                // OpenScript shows the input picture.
                form.MdiChildren.OfType<FormChild>().First().Activate();
                Application.DoEvents();
                Form script = OpenScript(form, Filled(2, 1, Color.FromArgb(10, 20, 30)));
                Get<ComboBox>(script, "comboBox1").Text = "Invert";
                // Only the R channel is ticked.
                Get<CheckBox>(script, "chkbR").Checked = true;
                Get<CheckBox>(script, "chkbMask").Checked = true;
                OnDialog(d =>
                {
                    ListBox list = Get<ListBox>(d, "listBox1");
                    // The mask is chosen by its list entry text "Mask".
                    list.SelectedItem = list.Items.Cast<object>().First(o => o.ToString() == "Mask");
                    Press(d, "cbOK");
                });
                Press(script, "cbExecuteSelectedFilter");
                // Where the mask is white (x 0) only R is inverted, 10 to 245, while G and B keep
                // 20 and 30; at x 1, under black, all three channels keep their values.
                Assert.Equal(Color.FromArgb(245, 20, 30).ToArgb(), Active.GetPixel(0, 0).ToArgb());
                Assert.Equal(Color.FromArgb(10, 20, 30).ToArgb(), Active.GetPixel(1, 0).ToArgb());
            });
        }

        [Fact]
        public void ScriptConsole_StartsTheConsoleBesideTheProgram()
        {
            Gui(form =>
            {
                // Finds /proc entries whose cmdline contains ImageScriptConsole.exe, so this test
                // needs Linux procfs. A failed read, as in folders without a cmdline file or a
                // process that has exited meanwhile, counts as no match.
                Func<string[]> consoles = () => Directory.GetDirectories("/proc").Where(d =>
                {
                    try { return File.ReadAllText(Path.Combine(d, "cmdline")).Contains("ImageScriptConsole.exe"); }
                    catch (Exception) { return false; }
                }).ToArray();
                // Consoles already running before the click are excluded, so only a newly started
                // one counts.
                string[] aBefore = consoles();
                Click(form, "scriptConsoleToolStripMenuItem");
                bool bStarted = false;
                // Polls up to 250 times with 20 ms sleeps, about 5 seconds, for a new console
                // process.
                for (int i = 0; i < 250 && !bStarted; i++, Thread.Sleep(20)) bStarted = consoles().Except(aBefore).Any();
                Assert.True(bStarted);
            });
        }
        #endregion

        #region Masks and filter settings
        [Fact]
        public void FilterPreferences_NewWindowSetsTheFlagTheActionsRead()
        {
            // The flag is static and outlives the test, so its value is saved here and restored
            // after Gui returns.
            bool bOld = GuiHelper.m_bOpenNewChildOnAction;
            Gui(form =>
            {
                // Cleared first, so a true value afterwards can only come from the dialog.
                GuiHelper.m_bOpenNewChildOnAction = false;
                OnDialog(d => { Get<RadioButton>(d, "rbNewWindow").Checked = true; Press(d, "cbOK"); });
                Click(form, "filterAnwendenAufToolStripMenuItem");
                Assert.True(GuiHelper.m_bOpenNewChildOnAction);
            });
            GuiHelper.m_bOpenNewChildOnAction = bOld;
        }

        [Fact]
        public void CustomConvolution_AppliesAKernelOfTheChosenSize()
        {
            Gui(form =>
            {
                Bitmap bitmap = Filled(7, 7, Color.Black);
                bitmap.SetPixel(3, 3, Color.FromArgb(250, 250, 250));
                Show(bitmap);
                OnDialog(d =>
                {
                    Get<NumericUpDown>(d, "nudSize").Value = 5;
                    DataGridView grid = Get<DataGridView>(d, "dataGridView1");
                    // The grid is filled after the size change, so every cell of the resized grid
                    // holds 1.
                    foreach (DataGridViewRow row in grid.Rows) foreach (DataGridViewCell cell in row.Cells) cell.Value = 1;
                    Press(d, "cbApply");
                    d.Close();
                });
                Click(form, "convolutionToolStripMenuItem1");
                // 250 / 25 over the 5x5 neighbourhood of the bright pixel, nothing beyond it
                Assert.Equal(10, Active.GetPixel(1, 5).R);
                Assert.Equal(0, Active.GetPixel(0, 3).R);
            });
        }

        [Fact]
        public void ExecuteFilter_RunsTheFilterOfTheTypedName()
        {
            Gui(form =>
            {
                Show(Filled(2, 2, Color.FromArgb(10, 20, 30)));
                // The filter is looked up from the typed name "Invert".
                OnDialog(d => { Get<TextBox>(d, "textBox1").Text = "Invert"; Press(d, "cbOK"); });
                Click(form, "executeFilterToolStripMenuItem");
                Assert.Equal(Color.FromArgb(245, 235, 225).ToArgb(), Active.GetPixel(1, 1).ToArgb());
            });
        }

        [Fact]
        public void ColorFilter_RangeButtonsAddDeleteAndClearRows()
        {
            Gui(form =>
            {
                Show(Filled(2, 2, Color.Red));
                // The counts are stored inside the callback because the list is reachable only
                // while the dialog is open.
                int[] aCount = new int[3];
                OnDialog(d =>
                {
                    CustomControlListBox list = Get<CustomControlListBox>(d, "customControlListBox1");
                    Press(d, "cbAddRange");
                    aCount[0] = list.Items.Count;
                    list.SelectedIndex = 0;
                    Press(d, "cbDeleteRange");
                    aCount[1] = list.Items.Count;
                    Press(d, "cbClear");
                    aCount[2] = list.Items.Count;
                    d.Close();
                });
                Click(form, "colorFilterToolStripMenuItem");
                // The list starts with one row: add gives 2, deleting the row at index 0 gives 1,
                // and clear gives 0.
                Assert.Equal(new[] { 2, 1, 0 }, aCount);
            });
        }

        [Fact]
        public void SingleLayerMultiThreshold_PreviewKeepsThePixelsInTheRange()
        {
            Gui(form =>
            {
                Show(Filled(2, 2, Color.FromArgb(100, 100, 100)));
                Color preview = Color.Empty;
                OnDialog(d =>
                {
                    ListBoxControlItem row = (ListBoxControlItem)Get<CustomControlListBox>(d, "customControlListBox1").Items[0];
                    NumericUpDown[] aRange = row.Controls.OfType<NumericUpDown>().ToArray();
                    // Sets the boxes at indices 1, 3 and 5 of the first row to 200; the boxes at
                    // even indices keep their values.
                    for (int i = 1; i < 6; i += 2) aRange[i].Value = 200;
                    // The preview is read right after the values change, with no button pressed,
                    // so the change itself must refresh it.
                    preview = ((Bitmap)((FormFilter)d).pictureBox1.BackgroundImage).GetPixel(0, 0);
                    d.Close();
                });
                Click(form, "singleLayerMultiThresholdToolStripMenuItem");
                // 100 lies in 0..200 of each channel: white
                Assert.Equal(Color.White.ToArgb(), preview.ToArgb());
            });
        }

        [Fact]
        public void VariationsAndAdjustBrightness_OpenFromTheirItems()
        {
            Gui(form =>
            {
                Show(Filled(4, 4, Color.FromArgb(100, 100, 100)));
                Image lighter = null;
                // The lighter variant appears asynchronously, so Wait polls until
                // pictureBoxLighter has an image.
                OnDialog(d => { Wait(() => Get<PictureBox>(d, "pictureBoxLighter").BackgroundImage != null); lighter = Get<PictureBox>(d, "pictureBoxLighter").BackgroundImage; d.Close(); });
                Click(form, "variationsToolStripMenuItem");
                // The lighter variant raises each channel by 10, from 100 to 110.
                Assert.Equal(Color.FromArgb(110, 110, 110).ToArgb(), ((Bitmap)lighter).GetPixel(1, 1).ToArgb());
                Image preview = null;
                OnDialog(d => { preview = ((FormAdjustBrightness)d).pictureBox1.BackgroundImage; d.Close(); });
                Click(form, "adjustBrightnessToolStripMenuItem");
                // The brightness preview opens unchanged at 100, 100, 100.
                Assert.Equal(Color.FromArgb(100, 100, 100).ToArgb(), ((Bitmap)preview).GetPixel(1, 1).ToArgb());
            });
        }
        #endregion

        #region Video
        [Fact]
        public void OpenVideo_FrameAccessStepsThroughTheFrames()
        {
            Gui(form =>
            {
                string sFile = Avi();
                // The answer is set before the click, because the menu item opens a file dialog
                // that must receive video.avi.
                AnswerFileDialog(sFile);
                Click(form, "openVideoToolStripMenuItem");
                FormFrameAccess frames = Newest<FormFrameAccess>();
                Press(frames, "cbNextFrame");
                Press(frames, "cbNextFrame");
                // Two presses of cbNextFrame must bring nudFrame to 2, so counting starts at 0.
                Assert.Equal(2, (int)Get<NumericUpDown>(frames, "nudFrame").Value);
                Assert.Equal(Color.White.ToArgb(), Active.GetPixel(1, 0).ToArgb());
                // The test closes the video through MainFormSingleton.AVI itself before Gui
                // returns.
                MainFormSingleton.AVI.Close();
            });
        }
        #endregion
    }
}
