/*
 * Tests the ImageRecognition2 desktop program. Lambda, Anaglyph and DisparityMap are run directly
 * on bitmaps. The GUI tests run inside Gui from DesktopProgram, use Show to put a picture into the
 * active picture window, and trigger a menu or tool strip item with Click. Any dialog the item
 * opens is filled in and closed by a timer. The result is then read back from the active picture
 * box. The tests share program-wide state, MainFormSingleton and GuiHelper, and the "GUI"
 * collection keeps xUnit from running them in parallel with the other tests in that collection.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ImageRecognition2;
using ImageRecognition2.MouseImageTools;
using LowLevelGraphics;
using LowLevelGraphics.Drawing.FloodFillModes;
using LowLevelGraphics.Filter;
using Xunit;
using static Tests.DesktopProgram;
using Form1 = ImageRecognition2.Form1;

namespace Tests
{
    /// <summary>
    /// The desktop program's filter menus and tool strip: the filters only the desktop program uses, and one test
    /// per Action class through its Run as Form1.InitializeEventHandlers joins it.
    /// </summary>
    [Collection("GUI")]
    public class ImageRecognition2ActionTests
    {
        static Bitmap Filled(int _nWidth, int _nHeight, Color _color)
        {
            // A Bitmap made without a pixel format is 32 bit ARGB.
            Bitmap bitmap = new Bitmap(_nWidth, _nHeight);
            using (Graphics g = Graphics.FromImage(bitmap)) g.Clear(_color);
            return bitmap;
        }


        #region Desktop program (needs DISPLAY)
        /// <summary>Clicks the item; with _dialog, the next dialog gets it and is closed with OK (or Cancel).</summary>
        static void Click(Form1 _form, string _sItem, Action<Form> _dialog = null, bool _bOK = true)
        {
            // PerformClick does not return while a modal dialog is open. A Windows Forms timer
            // still ticks inside the dialog's message loop, so every 100 ms it looks for a visible
            // modal form that was not open before the click. It stops itself, lets _dialog fill in
            // the form, and closes the form by setting DialogResult.
            if (_dialog != null)
            {
                // Forms that were already open are recorded first, so the main window or a picture
                // window is never taken for the dialog.
                Form[] before = Application.OpenForms.Cast<Form>().ToArray();
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !before.Contains(f) && f.Visible && f.Modal);
                    if (dialog == null) return;
                    timer.Stop();
                    _dialog(dialog);
                    dialog.DialogResult = _bOK ? DialogResult.OK : DialogResult.Cancel;
                };
                timer.Start();
            }
            // DoEvents handles the messages the click has queued, such as repaints and window
            // changes, before the test reads the result.
            Field<ToolStripItem>(_form, _sItem).PerformClick();
            Application.DoEvents();
        }

        static NumericUpDown Number(Form _dialog, int _nIndex)
        {
            // Only direct children of the dialog are counted, in the order of its Controls
            // collection. Index 0 is therefore the first NumericUpDown placed straight on the
            // form.
            return _dialog.Controls.OfType<NumericUpDown>().ElementAt(_nIndex);
        }

        /// <summary>Shows the picture in the active picture window and returns it.</summary>
        static Bitmap Show(Bitmap _bitmap)
        {
            // The same bitmap object is returned and shown, so pixels a test sets after Show are
            // part of the shown picture.
            MainFormSingleton.ActivePictureBox.BackgroundImage = _bitmap;
            return _bitmap;
        }

        static Bitmap Shown()
        {
            return (Bitmap)MainFormSingleton.ActivePictureBox.BackgroundImage;
        }

        /// <summary>A second picture window showing _bitmap; the first one is active again afterwards.</summary>
        static void SecondWindow(Form1 _form, Bitmap _bitmap)
        {
            // CreateNewChild makes the new window the active one, so Show puts _bitmap there.
            // Activating first again makes the original window the target of the next action.
            FormChild first = MainFormSingleton.ActiveFormChild;
            GuiHelper.CreateNewChild();
            Show(_bitmap);
            first.Activate();
            Application.DoEvents();
        }

        /// <summary>Picks the picture window that is not the active one in the child list.</summary>
        static void PickOther(Form _list)
        {
            // The last item whose form is not the active child is selected. With two windows, that
            // is the second picture.
            ListBox listBox = (ListBox)Find(_list, c => c is ListBox);
            for (int i = 0; i < listBox.Items.Count; i++)
                if (((ImageRecognition2.Forms.FormItem)listBox.Items[i]).Form != MainFormSingleton.ActiveFormChild) listBox.SelectedIndex = i;
        }

        static int Argb(Color _color) { return _color.ToArgb(); }
        #endregion

        [Fact]
        public void Lambda_ComputesEachPixelFromTheExpressionAndClamps()
        {
            // Lambda writes into the bitmap it is given: (100, 200, 250) becomes (110, min(400,
            // 255), 5) and (10, 20, 30) becomes (20, 40, 225). The using block only disposes the
            // returned wrapper.
            Bitmap bitmap = Filled(3, 2, Color.FromArgb(100, 200, 250));
            bitmap.SetPixel(1, 1, Color.FromArgb(10, 20, 30));
            using (UnsafeBitmap unsafeBitmap = new Lambda("c.R + 10, c.G * 2, 255 - c.B").Execute(bitmap)) { }
            Assert.Equal(Color.FromArgb(110, 255, 5).ToArgb(), bitmap.GetPixel(0, 0).ToArgb());
            Assert.Equal(Color.FromArgb(20, 40, 225).ToArgb(), bitmap.GetPixel(1, 1).ToArgb());
        }

        [Fact]
        public void Lambda_TextThatDoesNotCompileThrows()
        {
            Assert.Throws<ArgumentException>(() => new Lambda("c.Q +").Execute(Filled(1, 1, Color.Red)));
        }

        [Fact]
        public void Lambda_ToolStripBoxRunsTheExpressionOnTheShownPicture()
        {
            Gui(form =>
            {
                Show(Filled(3, 3, Color.FromArgb(100, 200, 50)));
                // On the picture (100, 200, 50) the expression gives (155, 200, 25).
                Field<ToolStripComboBox>(form, "toolStripComboBox1").Text = "255 - c.R, c.G, c.B / 2";
                // an error would show a message box
                OnDialog(d => { throw new Exception("Lambda failed"); });
                Click(form, "toolStripButton1");
                Assert.Equal(Argb(Color.FromArgb(155, 200, 25)), Argb(Shown().GetPixel(1, 1)));
            });
        }

        [Fact]
        public void Anaglyph_ColorTakesRedFromLeftAndGreenBlueFromRight()
        {
            UnsafeBitmap left = Filled(2, 2, Color.FromArgb(200, 10, 20));
            UnsafeBitmap right = Filled(2, 2, Color.FromArgb(30, 40, 50));
            Anaglyph anaglyph = new Anaglyph { Mode = AnaglyphMode.Color };
            // Color mode takes red 200 from the left view and green 40 and blue 50 from the right
            // view.
            Assert.Equal(Color.FromArgb(200, 40, 50).ToArgb(), anaglyph.Process(left, right).GetPixel(1, 1).ToArgb());
            anaglyph.Mode = AnaglyphMode.GrayScaleCompare;
            // gray(left) = 0.299*200 + 0.587*10 + 0.114*20 = 67; gray(right) = 0.299*30 + 0.587*40 + 0.114*50 = 38
            Assert.Equal(Color.FromArgb(67, 38, 38).ToArgb(), anaglyph.Process(left, right).GetPixel(0, 0).ToArgb());
        }

        [Fact]
        public void DisparityMap_FindsTheShiftBetweenTheViews()
        {
            // a random texture, and the right view is the left one shifted 4 pixels to the left
            Random random = new Random(7);
            Bitmap left = new Bitmap(40, 12);
            Bitmap right = new Bitmap(40, 12);
            for (int y = 0; y < 12; y++)
                for (int x = 0; x < 40; x++)
                {
                    int n = random.Next(256);
                    left.SetPixel(x, y, Color.FromArgb(n, n, n));
                }
            for (int y = 0; y < 12; y++)
                for (int x = 0; x < 40; x++)
                    right.SetPixel(x, y, left.GetPixel(Math.Min(x + 4, 39), y));
            // Both bitmaps are converted to UnsafeBitmap once and reused for both modes.
            UnsafeBitmap unsafeLeft = left, unsafeRight = right;
            foreach (DISPARITY_MAP mode in new[] { DISPARITY_MAP.SAD, DISPARITY_MAP.CORRELATION })
            {
                UnsafeBitmap result = new DisparityMap { MODE = mode }.Process(unsafeLeft, unsafeRight);
                // d = 4 of at most 16 is written as 4 * 255 / 16 = 63
                Assert.Equal(63, result.GetPixel(25, 6).R);
                // (0,0) is a corner, which the filter leaves at 0.
                Assert.Equal(0, result.GetPixel(0, 0).R);
            }
        }

        #region One test per Action class, through the item InitializeEventHandlers binds it to
        [Fact]
        public void ActionExecuteDelegate_GrayItemRunsGrayScaleOnTheShownPicture()
        {
            Gui(form =>
            {
                Show(Filled(4, 4, Color.FromArgb(200, 100, 50)));
                Click(form, "grauToolStripMenuItem");
                Color color = Shown().GetPixel(1, 1);
                // A grey must have R = G = B, and a mix of (200, 100, 50) can be neither extreme,
                // 200 or 50.
                Assert.True(color.R == color.G && color.G == color.B && color.R != 200 && color.R != 50);
            });
        }

        [Fact]
        public void ActionParameterByte_ThresholdUsesTheValueEntered()
        {
            Gui(form =>
            {
                Bitmap bitmap = Show(Filled(4, 4, Color.FromArgb(100, 100, 100)));
                bitmap.SetPixel(0, 0, Color.FromArgb(200, 200, 200));
                // With threshold 150, the 200 pixel and the 100 pixels fall on opposite sides.
                Click(form, "thresholdToolStripMenuItem", d => Number(d, 0).Value = 150);
                Assert.NotEqual(Argb(Shown().GetPixel(0, 0)), Argb(Shown().GetPixel(1, 1)));
                Assert.Contains(Shown().GetPixel(1, 1).R, new[] { 0, 255 });
            });
        }

        [Fact]
        public void CancelledDialogLeavesThePicture()
        {
            Gui(form =>
            {
                Show(Filled(4, 4, Color.FromArgb(100, 150, 200)));
                Click(form, "thresholdToolStripMenuItem", d => Number(d, 0).Value = 150, false);
                // Both dialogs are closed with Cancel, so neither the threshold nor the brightness
                // may reach the picture.
                Click(form, "brightnessToolStripMenuItem", d => ((TrackBar)Field<TrackBar>(d, "trackbAmount")).Value = 50, false);
                Assert.Equal(Argb(Color.FromArgb(100, 150, 200)), Argb(Shown().GetPixel(2, 2)));
            });
        }

        [Fact]
        public void ActionParameter_ContrastItemStretchesAroundTheMiddle()
        {
            Gui(form =>
            {
                Bitmap bitmap = Show(Filled(4, 4, Color.FromArgb(200, 200, 200)));
                bitmap.SetPixel(0, 0, Color.FromArgb(60, 60, 60));
                Click(form, "contrastToolStripMenuItem1", d => Number(d, 0).Value = 50);
                // A contrast of 50 must push 200 further up and 60 further down, away from the
                // middle.
                Assert.True(Shown().GetPixel(1, 1).R > 200 && Shown().GetPixel(0, 0).R < 60);
            });
        }

        [Fact]
        public void ActionEdgeByte_SISThresholdGivesBlackAndWhite()
        {
            Gui(form =>
            {
                // A bright column at x = 5 on a dark background gives the threshold an edge to
                // work on. Row 2 must then hold only 0 or 255.
                Bitmap bitmap = Show(Filled(6, 6, Color.FromArgb(30, 30, 30)));
                for (int y = 0; y < 6; y++) bitmap.SetPixel(5, y, Color.FromArgb(220, 220, 220));
                Click(form, "sISThresholdToolStripMenuItem", d => Number(d, 0).Value = 128);
                for (int x = 0; x < 6; x++) Assert.Contains(Shown().GetPixel(x, 2).R, new[] { 0, 255 });
            });
        }

        [Fact]
        public void ActionEdge_KirschFindsNoEdgeInAFlatPictureAndKonvolutionNoneBelowTheThreshold()
        {
            Gui(form =>
            {
                Show(Filled(6, 6, Color.FromArgb(120, 120, 120)));
                // A flat picture has no gradient, so even the threshold 0 gives black.
                Click(form, "kirshToolStripMenuItem", d => Number(d, 0).Value = 0);
                Assert.Equal(Argb(Color.Black), Argb(Shown().GetPixel(3, 3)));
                // the edge between rows of 140 and 128 is 48, below the threshold 100
                Bitmap bitmap = Show(Filled(6, 6, Color.FromArgb(128, 128, 128)));
                for (int y = 0; y < 3; y++) for (int x = 0; x < 6; x++) bitmap.SetPixel(x, y, Color.FromArgb(140, 140, 140));
                Click(form, "konvolutionToolStripMenuItem", d => Number(d, 0).Value = 100);
                Assert.Equal(Argb(Color.Black), Argb(Shown().GetPixel(3, 3)));
            });
        }

        [Fact]
        public void ActionEdgeFilter_HomogenityPreviewsOnACopyAndAppliesOnOK()
        {
            Gui(form =>
            {
                Bitmap bitmap = Show(Filled(6, 6, Color.FromArgb(120, 120, 120)));
                for (int y = 0; y < 6; y++) bitmap.SetPixel(3, y, Color.White);
                Image preview = null;
                Click(form, "homogenToolStripMenuItem", d =>
                {
                    TrackBar trackBar = Field<TrackBar>(d, "trackbAmount");
                    trackBar.Value = 10;
                    // Setting Value does not raise Scroll, which fires only when the user moves
                    // the slider. OnScroll is therefore called by reflection, so the dialog builds
                    // its preview.
                    trackBar.GetType().GetMethod("OnScroll", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(trackBar, new object[] { EventArgs.Empty });
                    preview = Field<Control>(d, "pictureBox1").BackgroundImage;
                    // While the dialog is still open, the shown bitmap must be unchanged, which
                    // shows that the preview works on a copy.
                    Assert.Equal(Argb(Color.FromArgb(120, 120, 120)), Argb(bitmap.GetPixel(0, 0)));
                });
                Assert.NotSame(bitmap, preview);
                // After OK, the flat area at (1,2) is black and the white line at x = 3 is kept.
                Assert.Equal(Argb(Color.Black), Argb(Shown().GetPixel(1, 2)));
                Assert.NotEqual(Argb(Color.Black), Argb(Shown().GetPixel(3, 2)));
            });
        }

        [Fact]
        public void ActionBrightnessContrast_AddsTheBrightnessChosen()
        {
            Gui(form =>
            {
                Show(Filled(4, 4, Color.FromArgb(100, 100, 100)));
                // The brightness track bar at 50 takes 100 to 150.
                Click(form, "brightnessToolStripMenuItem", d => Field<TrackBar>(d, "trackbAmount").Value = 50);
                Assert.Equal(Argb(Color.FromArgb(150, 150, 150)), Argb(Shown().GetPixel(1, 1)));
            });
        }

        [Fact]
        public void ActionGamma_ChangesOnlyTheChannelWithAGammaOtherThanOne()
        {
            Gui(form =>
            {
                Show(Filled(4, 4, Color.FromArgb(100, 100, 100)));
                // Only the first number box is set to 2. The unchanged green and blue show that
                // this box controls the red gamma.
                Click(form, "gammaToolStripMenuItem1", d => Number(d, 0).Value = 2);
                Color color = Shown().GetPixel(1, 1);
                Assert.NotEqual(100, color.R);
                Assert.Equal(100, color.G);
                Assert.Equal(100, color.B);
            });
        }

        [Fact]
        public void ActionConvolution_AppliesTheKernelEntered()
        {
            Gui(form =>
            {
                Show(Filled(5, 5, Color.FromArgb(100, 100, 100)));
                // identity kernel with offset 10
                Click(form, "anpassbareKonvolutionToolStripMenuItem", d => Number(d, 10).Value = 10);
                Assert.Equal(Argb(Color.FromArgb(110, 110, 110)), Argb(Shown().GetPixel(2, 2)));
            });
        }

        [Fact]
        public void ActionBarcode_GivesBlackAndWhite()
        {
            Gui(form =>
            {
                Bitmap bitmap = Show(Filled(8, 8, Color.FromArgb(40, 40, 40)));
                // The bright column at x = 4 gives the barcode filter something to separate, so
                // row 3 must hold only 0 and 255.
                for (int y = 0; y < 8; y++) bitmap.SetPixel(4, y, Color.FromArgb(230, 230, 230));
                Click(form, "barcodeToolStripMenuItem", d => { });
                for (int x = 0; x < 8; x++) Assert.Contains(Shown().GetPixel(x, 3).R, new[] { 0, 255 });
            });
        }

        [Fact]
        public void ActionChooseColor_BlackensColoursOutsideTheRangeOfTheActivePicture()
        {
            Gui(form =>
            {
                // Pure red is blackened, while the light colour (150, 220, 220) at (0,0) is kept.
                Bitmap bitmap = Show(Filled(4, 4, Color.Red));
                bitmap.SetPixel(0, 0, Color.FromArgb(150, 220, 220));
                Click(form, "colorSelectionlToolStripMenuItem", d => { });
                Assert.Equal(Argb(Color.Black), Argb(Shown().GetPixel(1, 1)));
                Assert.Equal(Argb(Color.FromArgb(150, 220, 220)), Argb(Shown().GetPixel(0, 0)));
            });
        }

        [Fact]
        public void ActionSegmentate_RunsSegmentationWithTheTolerancesEntered()
        {
            Gui(form =>
            {
                Bitmap bitmap = Show(Filled(6, 6, Color.FromArgb(200, 30, 30)));
                bitmap.SetPixel(0, 0, Color.FromArgb(30, 30, 200));
                Bitmap before = (Bitmap)bitmap.Clone();
                Click(form, "segmentationToolStripMenuItem", d => Number(d, 0).Value = 20);
                // The size is checked before the pixels, because segmentation must not resize the
                // picture.
                Assert.Equal(before.Size, Shown().Size);
                // The blue pixel at (0,0) must stay apart from the red area.
                Assert.NotEqual(Argb(Shown().GetPixel(0, 0)), Argb(Shown().GetPixel(3, 3)));
            });
        }

        [Fact]
        public void ActionVariableThreshold_ThresholdsEachChannel()
        {
            Gui(form =>
            {
                // A single bright pixel on grey 50 must come out different from its neighbours.
                Bitmap bitmap = Show(Filled(4, 4, Color.FromArgb(50, 50, 50)));
                bitmap.SetPixel(0, 0, Color.FromArgb(220, 220, 220));
                Click(form, "variableThresholdToolStripMenuItem", d => { });
                Assert.NotEqual(Argb(Shown().GetPixel(0, 0)), Argb(Shown().GetPixel(1, 1)));
            });
        }

        [Fact]
        public void ActionFishEye_MovesPixelsAwayFromTheCentre()
        {
            Gui(form =>
            {
                Bitmap bitmap = Show(new Bitmap(21, 21));
                // Each pixel encodes its own position as (x*12, y*12, 0), so a moved pixel shows
                // where it came from.
                for (int y = 0; y < 21; y++) for (int x = 0; x < 21; x++) bitmap.SetPixel(x, y, Color.FromArgb(x * 12, y * 12, 0));
                Click(form, "fischaugeToolStripMenuItem", d => Number(d, 0).Value = 1);
                // The centre (10,10) keeps its own colour (120, 120, 0). (14,10) no longer holds
                // its own value.
                Assert.Equal(Argb(Color.FromArgb(120, 120, 0)), Argb(Shown().GetPixel(10, 10)));
                Assert.NotEqual(Argb(Color.FromArgb(14 * 12, 10 * 12, 0)), Argb(Shown().GetPixel(14, 10)));
            });
        }

        [Fact]
        public void ActionWeighting_AveragesTheNeighbourhood()
        {
            Gui(form =>
            {
                Bitmap bitmap = Show(Filled(3, 3, Color.Black));
                // The only non-black pixel is the centre. Its 3x3 mean is 90/9 = 10, 180/9 = 20
                // and 27/9 = 3.
                bitmap.SetPixel(1, 1, Color.FromArgb(90, 180, 27));
                Click(form, "weightingToolStripMenuItem");
                Assert.Equal(Argb(Color.FromArgb(10, 20, 3)), Argb(Shown().GetPixel(1, 1)));
            });
        }

        [Fact]
        public void ActionColorBlobExtractor_FramesEachBlobInItsColour()
        {
            Gui(form =>
            {
                Bitmap bitmap = Show(Filled(30, 30, Color.Blue));
                for (int y = 0; y < 30; y++) for (int x = 0; x < 15; x++) bitmap.SetPixel(x, y, Color.Red);
                Click(form, "colorBlobExtractorToolStripMenuItem");
                // the red blob's frame is drawn one pixel past the blob, on the blue half
                Assert.Equal(Argb(Color.Red), Argb(Shown().GetPixel(15, 10)));
            });
        }

        [Fact]
        public void ActionTwoSourceFilters_XorCombinesWithTheWindowPicked()
        {
            Gui(form =>
            {
                // 0x0F ^ 0xFF = 0xF0, 0xF0 ^ 0xF0 = 0x00 and 0xAA ^ 0x55 = 0xFF. The result is
                // expected in the active, first window.
                Show(Filled(4, 4, Color.FromArgb(0x0F, 0xF0, 0xAA)));
                SecondWindow(form, Filled(4, 4, Color.FromArgb(0xFF, 0xF0, 0x55)));
                Click(form, "xorToolStripMenuItem", PickOther);
                Assert.Equal(Argb(Color.FromArgb(0xF0, 0x00, 0xFF)), Argb(Shown().GetPixel(2, 2)));
            });
        }

        [Fact]
        public void ActionCutFromMask_BlackensWhereTheMaskIsNotWhite()
        {
            Gui(form =>
            {
                // The mask is white everywhere except for a grey pixel at (3,3), so only (3,3) may
                // turn black.
                Show(Filled(4, 4, Color.FromArgb(10, 20, 30)));
                Bitmap mask = Filled(4, 4, Color.White);
                mask.SetPixel(3, 3, Color.Gray);
                SecondWindow(form, mask);
                Click(form, "cutFromMaskToolStripMenuItem", PickOther);
                Assert.Equal(Argb(Color.FromArgb(10, 20, 30)), Argb(Shown().GetPixel(0, 0)));
                Assert.Equal(Argb(Color.Black), Argb(Shown().GetPixel(3, 3)));
            });
        }

        [Fact]
        public void ActionImpainter_RestoresTheActivePictureWithTheOtherOne()
        {
            Gui(form =>
            {
                // The one masked pixel takes the colour of its unmasked upper-left neighbour.
                Bitmap bitmap = Show(Filled(8, 8, Color.FromArgb(100, 100, 100)));
                bitmap.SetPixel(3, 3, Color.Red);
                Bitmap mask = Filled(8, 8, Color.Black);
                mask.SetPixel(3, 3, Color.White);
                SecondWindow(form, mask);
                Click(form, "impainterToolStripMenuItem", PickOther);
                Assert.Equal(bitmap.Size, Shown().Size);
                Assert.Equal(Argb(Color.FromArgb(100, 100, 100)), Argb(Shown().GetPixel(3, 3)));
            });
        }

        [Fact]
        public void ActionSetBitmap_Size4TimesShowsTheResizedPicture()
        {
            Gui(form =>
            {
                Show(Filled(5, 3, Color.Green));
                Click(form, "size4TimesToolStripMenuItem");
                // 5x3 times 4 gives 20x12.
                Assert.Equal(new Size(20, 12), Shown().Size);
            });
        }

        [Fact]
        public void ActionExecuteNonFilterDelegate_SelectButtonMakesTheMoveToolActive()
        {
            Gui(form =>
            {
                Click(form, "toolStripButtonSelect");
                // After the click, the active tool of the active picture box must be a MoveTool.
                Assert.IsType<MoveTool>(MouseImageTool.GetActiveTool(MainFormSingleton.ActivePictureBox));
            });
        }

        [Fact]
        public void ActionFloodFill_Mode1To3FillTheAreaClickedInThePicture()
        {
            Gui(form =>
            {
                PictureBox pictureBox = MainFormSingleton.ActivePictureBox;
                // ImageLayout.None draws the picture unscaled at the top left corner, so mouse
                // coordinates are picture coordinates.
                pictureBox.BackgroundImageLayout = ImageLayout.None;
                // each mode's yellow: FloodFillMode and FloodFill3 keep the tool's alpha 127, MapFill writes 255
                foreach (var mode in new[] { Tuple.Create("mode1ToolStripMenuItem", 127), Tuple.Create("mode2ToolStripMenuItem", 255), Tuple.Create("mode3ToolStripMenuItem", 127) })
                {
                    Bitmap bitmap = Show(Filled(40, 40, Color.White));
                    // The black line at x = 20 splits the picture into two white areas. The fill
                    // must stop at it.
                    for (int y = 0; y < 40; y++) bitmap.SetPixel(20, y, Color.Black);
                    Click(form, mode.Item1);
                    // a click into the picture, right of the black line
                    typeof(Control).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(pictureBox, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 30, 5, 0) });
                    // (35,35) lies in the clicked area, right of the line, but far from the click.
                    // (20,35) is on the line and (5,5) in the left area, and both must stay as
                    // they were.
                    Color filled = Shown().GetPixel(35, 35);
                    Assert.True(filled.A == mode.Item2 && filled.R > 250 && filled.G > 250 && filled.B == 0, mode.Item1 + ": " + filled);
                    Assert.Equal(Argb(Color.Black), Argb(Shown().GetPixel(20, 35)));
                    Assert.Equal(Argb(Color.White), Argb(Shown().GetPixel(5, 5)));
                }
                // MapFill on a picture that already has the fill colour ends and keeps it
                Show(Filled(10, 10, Color.Yellow));
                Click(form, "mode2ToolStripMenuItem");
                typeof(Control).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(pictureBox, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
                Assert.Equal(Argb(Color.Yellow), Argb(Shown().GetPixel(5, 5)));
            });
        }

        [Fact]
        public void ActionCreateAverageGrayImage_ShowsTheMeanOfTheFolder()
        {
            // The temp folder holds two 2x2 PNGs: one all black, and one grey 200 with grey 100 at
            // (0,0).
            string sDir = Path.Combine(Path.GetTempPath(), "ir2average-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(sDir);
            Filled(2, 2, Color.FromArgb(0, 0, 0)).Save(Path.Combine(sDir, "a.png"));
            Bitmap b = Filled(2, 2, Color.FromArgb(200, 200, 200));
            b.SetPixel(0, 0, Color.FromArgb(100, 100, 100));
            b.Save(Path.Combine(sDir, "b.png"));
            Gui(form =>
            {
                // the folder dialog's own OK reads its tree; closing it with OK keeps the path set here
                Click(form, "toolStripButtonAverageGray", d =>
                {
                    CommonDialog dialog = Field<CommonDialog>(d, "owner");
                    ((FolderBrowserDialog)dialog).SelectedPath = sDir;
                });
                Assert.Equal(new Size(2, 2), Shown().Size);
                // Only picture b differs between (0,0) and (1,1), so a per-pixel mean of the
                // folder differs there too.
                Assert.NotEqual(Shown().GetPixel(0, 0).R, Shown().GetPixel(1, 1).R);
            });
        }
        #endregion

        #region After an action
        [Fact]
        public void OpenNewWindowAfterAction_ShowsTheResultInANewWindowAndKeepsThePicture()
        {
            Gui(form =>
            {
                // The menu item toggles GuiHelper.m_bOpenNewChildOnAction. The click at the end of
                // the test switches it back, because this static setting is still set for the
                // tests that follow.
                Click(form, "openNewWindowAfterActionToolStripMenuItem");
                Assert.True(GuiHelper.m_bOpenNewChildOnAction);
                Show(Filled(4, 4, Color.FromArgb(200, 100, 50)));
                FormChild first = MainFormSingleton.ActiveFormChild;
                // Inverting (200, 100, 50) gives (55, 155, 205) in the new window, while the first
                // window keeps the original.
                Click(form, "invertierToolStripMenuItem");
                Assert.Equal(2, form.MdiChildren.Length);
                Assert.NotSame(first, MainFormSingleton.ActiveFormChild);
                Assert.Equal(Argb(Color.FromArgb(55, 155, 205)), Argb(Shown().GetPixel(1, 1)));
                Assert.Equal(Argb(Color.FromArgb(200, 100, 50)), Argb(((Bitmap)first.pictureBox1.BackgroundImage).GetPixel(1, 1)));
                Click(form, "openNewWindowAfterActionToolStripMenuItem");
            });
        }

        [Fact]
        public void TileAfterAction_TilesTheWindows()
        {
            Gui(form =>
            {
                // A second window is made so that tiling has two children to arrange.
                GuiHelper.CreateNewChild();
                Show(Filled(4, 4, Color.Red));
                // Tiling is switched on before the action and off again after it, so that later
                // tests do not tile.
                Click(form, "tileVerticalAfterActionStripMenuItem");
                Click(form, "invertierToolStripMenuItem");
                Click(form, "tileVerticalAfterActionStripMenuItem");
                // Vertical tiling shows the two windows side by side: the same height and
                // different left edges.
                Assert.Equal(form.MdiChildren[0].Height, form.MdiChildren[1].Height);
                Assert.NotEqual(form.MdiChildren[0].Left, form.MdiChildren[1].Left);
            });
        }
        #endregion
    }
}
