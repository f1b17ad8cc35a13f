/*
 * Menu and button handlers that read and change the image in
 * MainFormSingleton.ActivePictureBox.BackgroundImage. Most wrap that bitmap in an UnsafeBitmap,
 * run a filter, extractor or pixel loop over it in place, end pixel access with Dispose or
 * UnlockImage, and then call Invalidate so the box repaints. The stereo handlers cut the image
 * into left and right halves, or into even and odd lines, and either merge the two parts through
 * Anaglyph or DisparityMap, or show the first part in the current box and the second in a box
 * opened with GuiHelper.CreateNewChild. Other handlers open dialogs, close or resize the MDI
 * children, write the filter type list to a file, or turn base64 text into a stretched one-row
 * gray strip.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using ImageAcquiring;
using ImageRecognition2.Forms;
using ImageRecognition2.MouseImageTools;
using LowLevelGraphics;
using LowLevelGraphics.Analysis;
using LowLevelGraphics.Extractors;
using LowLevelGraphics.Filter;
using LowLevelGraphics.Histograms;
using Point = System.Drawing.Point;

namespace ImageRecognition2
{
    public partial class Form1 : Form
    {
        #region private reflection methods

        private void cbTest3_Click(object sender, EventArgs e)
        {
            // The bitmap is changed in place, so the displayed image itself is rebalanced rather
            // than a copy.
            var pic = (Bitmap)MainFormSingleton.ActivePictureBox.BackgroundImage;
            var hist = new Histogram((UnsafeBitmap)(Bitmap)pic.Clone());

            var bmp = new UnsafeBitmap(pic);
            var mean = new List<float>() { 0, 0, 0 };
            var channelW = new List<float>();
            // First pass adds up every pixel's red, green and blue values into the three slots of
            // mean, which hold totals rather than averages.
            for (var i = 0; i < bmp.Height; i++)
            {
                for (var j = 0; j < bmp.Width; j++)
                {
                    var c = bmp.GetPixel(j, i);
                    mean[0] += c.R;
                    mean[1] += c.G;
                    mean[2] += c.B;
                }
            }

            for (var k = 0; k < 3; k++)
            {
                // Each weight is the inverse of its channel's total, so a dominant channel is
                // scaled down and a weak one scaled up. A channel whose sum is zero gets weight 0.
                channelW.Add(mean[k] == 0 ? 0 : 1.0f / mean[k]);
            }
            // Normalising by the sum of the inverses makes the three weights add up to 3, so a
            // neutral picture keeps its brightness. Example: sums 100, 200, 400 give inverses
            // 0.01, 0.005, 0.0025, sum 0.0175, weights about 1.71, 0.86, 0.43. A black picture
            // keeps weights of 1.
            var s = channelW[0] + channelW[1] + channelW[2];
            for (var k = 0; k < 3; k++)
            {
                channelW[k] = s == 0 ? 1 : channelW[k] * (3 / s);
            }

            int height = bmp.Height;
            int width = bmp.Width;
            // Second pass multiplies each channel by its weight and clamps at 255, and the int
            // cast drops the fraction. With a red weight of 1.71, R = 200 gives 342, which is
            // clamped to 255, and R = 100 gives 171. Weights are never negative, so no lower clamp
            // is needed.
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    var c = bmp.GetPixel(x, y);
                    var r = c.R * channelW[0];
                    var g = c.G * channelW[1];
                    var b = c.B * channelW[2];
                    if (r > 255) r = 255;
                    if (g > 255) g = 255;
                    if (b > 255) b = 255;
                    bmp.SetPixel(x, y, Color.FromArgb((int)r, (int)g, (int)b));
                }
            }
            // Dispose is called before Invalidate so that the repaint happens after pixel access
            // has ended.
            bmp.Dispose();
            MainFormSingleton.ActivePictureBox.Invalidate();
        }

        private void cbTest4_Click(object sender, EventArgs e)
        {
            var pic = (Bitmap)MainFormSingleton.ActivePictureBox.BackgroundImage;
            // Connected components are built from the active bitmap, and ObjectIsolation then runs
            // on the same image as an UnsafeBitmap.
            var con = new LowLevelGraphics.Filter.ConnectedComponents(pic);
            con.ObjectIsolation((UnsafeBitmap)pic);
        }

        private void cbTest5_Click(object sender, EventArgs e)
        {
            var pic = (UnsafeBitmap)(Bitmap)MainFormSingleton.ActivePictureBox.BackgroundImage;
            var p1 = pic.GetCoordinatesFromIndex(7);
            var p2 = pic.GetCoordinatesFromIndex(8);

            // The luminosity grayscale filter is applied in place to the active image.
            var i = new GrayScale(GRAYSCALE.LUMINOSITY);
            i.Execute(pic);
            MainFormSingleton.ActivePictureBox.Invalidate();
        }

        private void cbTest6_Click(object sender, EventArgs e)
        {
            var pic = (Bitmap)MainFormSingleton.ActivePictureBox.BackgroundImage;
            var bmp = new UnsafeBitmap(pic);

            // line keeps the colours of the current row as they were read, before the pixel is
            // overwritten. Each comparison therefore sees the left neighbour's original colour,
            // not the black or white just written.
            var line = new List<Color>();
            var counter = 0;
            var j = 0;

            var h = bmp.Height;
            var w = bmp.Width;
            for (j = 0; j < h; j++)
            {
                line.Clear();
                line.Add(bmp.GetPixel(0, j));
                counter = 1;
                // Column 0 is read but never written, so it keeps its original colour. Every later
                // pixel becomes white when its distance to its left neighbour lies within 200 of
                // ColorFunctions.MaxDistance(), and black otherwise.
                for (; counter < w; counter++)
                {
                    line.Add(bmp.GetPixel(counter, j));
                    var c1 = line[counter];
                    var c2 = line[counter - 1];
                    var d = ColorFunctions.Distance(c1, c2);

                    if (Math.Abs(d - ColorFunctions.MaxDistance()) < 200)
                    {
                        bmp.SetPixel(counter, j, Color.White);
                    }
                    else
                    {
                        bmp.SetPixel(counter, j, Color.Black);
                    }
                }
            }
            bmp.Dispose();
            MainFormSingleton.ActivePictureBox.Invalidate();
        }

        private void editToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void localPathToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The acquiring dialog starts in the user's Personal folder, and the active image is
            // replaced only when the dialog returns OK.
            var path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            var dia = new FormDirectoryAcquiring(path);
            if (dia.ShowDialog() != DialogResult.OK) return;
            MainFormSingleton.ActivePictureBox.BackgroundImage = dia.Image;
        }

        private void imageInfoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The info window is an MDI child of this form and is shown without blocking.
            Form f = new FormImageInfo(MainFormSingleton.ActivePictureBox.BackgroundImage) { MdiParent = this };
            f.Show();
        }

        private void closeAllChildsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // MdiChildren returns an array, so closing children inside the loop does not change
            // the sequence being walked.
            foreach (var child in MdiChildren)
            {
                child.Close();
            }
        }

        private void closeAllChildsButActiveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (var child in MdiChildren)
            {
                // ActiveMdiChild is checked on each pass, so only the child that is active keeps
                // running.
                if (child != ActiveMdiChild)
                    child.Close();
            }
        }

        #region ColorblobExtractor

        private void cbColorBlobExtractor_Click(object sender, EventArgs e)
        {

            var pic = (UnsafeBitmap)MainFormSingleton.ActivePictureBox.BackgroundImage;

            var r1 = new Rectangle(0, 0, pic.Width, pic.Height);

            var _hue = new int[5];
            var _saturation = new int[5];

            var _hueRange = 0;

            var _requiredColor = Color.Transparent;
            var _oldColor = Color.Transparent;

            MainFormSingleton.ActivePictureBox.Invalidate();

        }

        #endregion

        #region DetermineBoundingBox

        private static void DetermineBoundingBox()
        {

            // BlackWhitePerimeter runs on the active image first. The loops below then collect
            // every pixel that equals Definitions.White as one point for the estimator.
            var pic = (UnsafeBitmap)MainFormSingleton.ActivePictureBox.BackgroundImage;


            var i = new BlackWhitePerimeter();
            i.Execute(pic);

            int width = pic.Width;
            int height = pic.Height;

            var p = 0;
            var point = 0;

            var points = new List<Point>();

            // point is the row (y) and p is the column (x), so the points are gathered row by row.
            for (point = 0; point < height; point++)
            {
                for (p = 0; p < width; p++)
                {
                    if (pic.GetPixel(p, point) == Definitions.White)
                    {
                        points.Add(new Point(p, point));
                    }
                }
            }
            // The lock is released before the estimator draws on InternalBitmap.
            pic.UnlockImage();


            var boundingBox = new BoundingBoxEstimator(points);

            boundingBox.Estimate(pic);

            boundingBox.Draw(Pens.Blue, pic.InternalBitmap);
        }
        #endregion

        private void simpleBlobExtractorToolStripMenuItem_Click(object sender, EventArgs e)
        {

            var pic = (UnsafeBitmap)MainFormSingleton.ActivePictureBox.BackgroundImage;

            // Each non-null blob found by Detect is painted in one of the eight colours.
            var extractor = new BlobExtractor(pic);
            var blobs = extractor.Detect();
            var colors = new[]
                {
                        Definitions.Black, Definitions.Gray, Definitions.Green, Definitions.Red,
                        Definitions.Yellow, Definitions.Magenta, Definitions.Cyan, Definitions.Blue
                };

            var i = 0;
            var len = colors.Length;

            foreach (var blob in blobs)
            {
                if (blob == null) continue;
                // The index is advanced before it is used, so the first blob gets colors[1]
                // (Gray). The sequence runs 1 to 7 and then wraps to 0, so Black is used only for
                // every eighth blob.
                i++;
                i %= len;
                foreach (var point in blob.Points)
                {
                    pic.SetPixel(point, colors[i]);
                }
            }
            pic.UnlockImage();
            MainFormSingleton.ActivePictureBox.Invalidate();
        }

        #endregion

        private void executeFilterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The typed name is trimmed and compared case-sensitively with Type.Name of each entry
            // in Definitions.FilterList(). A type is skipped unless it has a public parameterless
            // constructor, because Activator.CreateInstance needs one. The matched filter runs on
            // the active image, and the object it returns is disposed.
            formTypeCommand = new FormTypeCommand();

            if (formTypeCommand.ShowDialog(this) != DialogResult.OK) return;
            var type = System.Linq.Enumerable.FirstOrDefault(Definitions.FilterList(), t => t.Name == formTypeCommand.InputText.Trim());
            if (type == null || type.GetConstructor(Type.EmptyTypes) == null) return;
            ((IFilter)Activator.CreateInstance(type)).Execute((UnsafeBitmap)MainFormSingleton.ActivePictureBox.BackgroundImage).Dispose();
            MainFormSingleton.ActivePictureBox.Invalidate();

        }

        private void extractAnaglyphToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var i = MainFormSingleton.ActivePictureBox.BackgroundImage;
            var size = i.Size;
            // The left half is Width / 2 wide and the right half takes the rest, so an odd width
            // gives the extra column to the right. For a width of 641, the left half spans x 0 to
            // 319 (320 columns) and the right half starts at x = 320 with 321 columns.
            var b1 = (UnsafeBitmap)i.GetPicturePart(new Rectangle(0, 0, size.Width / 2, size.Height));
            var b2 = (UnsafeBitmap)i.GetPicturePart(new Rectangle(size.Width / 2, 0, size.Width - size.Width / 2, size.Height));
            var ana = new Anaglyph { Mode = AnaglyphMode.GrayScaleCompare };

            // The two halves are merged in GrayScaleCompare mode, and the result replaces the
            // active image once it is unlocked.
            var res = ana.Process(b1, b2);
            res.UnlockImage();
            MainFormSingleton.ActivePictureBox.BackgroundImage = res.InternalBitmap;
        }

        private void open3dPicToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Debug.WriteLine(string.Format("{0}:{1}", open3dPicToolStripMenuItem.Name, "open 3d pic"));
            var form = new FormLoad3dPic();
            // The active image is replaced only when the dialog returns OK.
            if (form.ShowDialog() != DialogResult.OK) return;
            MainFormSingleton.ActivePictureBox.BackgroundImage = form.BitmapResult;
        }

        private void disparityMapToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Debug.WriteLine(string.Format("{0}:{1}", disparityMapToolStripMenuItem.Name, "disparity map"));
        }

        private void createAnaglyphToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Debug.WriteLine(string.Format("{0}:{1}", createAnaglyphToolStripMenuItem.Name, "create anaglyph"));
        }

        private void convolutionToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            Debug.WriteLine(string.Format("{0}:{1}", convolutionToolStripMenuItem1.Name, "convolution"));
            FormCustomConvolution conv = new FormCustomConvolution();
            conv.ShowDialog();
        }

        private void analyseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Analyse();
        }
        private void Analyse()
        {
            // DrawPixelColorDependencyLine runs its Analyse on the active bitmap, and the box is
            // then repainted.
            var pic = (Bitmap)MainFormSingleton.ActivePictureBox.BackgroundImage;
            var crypto = new DrawPixelColorDependencyLine(pic);
            crypto.Analyse();
            MainFormSingleton.ActivePictureBox.Invalidate();
        }

        private void extractDisparityMapToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var i = MainFormSingleton.ActivePictureBox.BackgroundImage;
            var size = i.Size;
            var b1 = (UnsafeBitmap)i.GetPicturePart(new Rectangle(0, 0, size.Width / 2, size.Height));
            var b2 = (UnsafeBitmap)i.GetPicturePart(new Rectangle(size.Width / 2, 0, size.Width - size.Width / 2, size.Height));
            // Same half split as the anaglyph handler; the two halves are compared in CORRELATION
            // mode and the resulting map replaces the active image.
            var displaymap = new DisparityMap { MODE = DISPARITY_MAP.CORRELATION };
            var res = displaymap.Process(b1, b2);
            res.UnlockImage();
            MainFormSingleton.ActivePictureBox.BackgroundImage = res.InternalBitmap;
        }

        private void extractLeftRightJPSToolStripMenuItem_Click(object sender, EventArgs e)
        {

            var i = MainFormSingleton.ActivePictureBox.BackgroundImage;
            var size = i.Size;
            var b1 = (UnsafeBitmap)i.GetPicturePart(new Rectangle(0, 0, size.Width / 2, size.Height));
            var b2 = (UnsafeBitmap)i.GetPicturePart(new Rectangle(size.Width / 2, 0, size.Width - size.Width / 2, size.Height));
            // The left half goes into the current box. A new child is then opened, and the right
            // half is assigned to whichever picture box is active after that call.
            MainFormSingleton.ActivePictureBox.BackgroundImage = b1.InternalBitmap;

            var f = GuiHelper.CreateNewChild();

            MainFormSingleton.ActivePictureBox.BackgroundImage = b2.InternalBitmap;
            // The UnsafeBitmap wrappers are disposed after their InternalBitmap objects have been
            // handed to the picture boxes.
            b1.Dispose();
            b2.Dispose();
        }

        private void deanaglyphToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var pic = (UnsafeBitmap)MainFormSingleton.ActivePictureBox.BackgroundImage;
            // DeAnaglyph splits the active image into BitmapLeft and BitmapRight. These are then
            // shown in the current box and in a newly created child, in that order.
            var de = new DeAnaglyph();
            de.Execute(pic).UnlockImage();
            de.BitmapLeft.Dispose();
            de.BitmapRight.Dispose();
            MainFormSingleton.ActivePictureBox.BackgroundImage = de.BitmapLeft.InternalBitmap;
            var f = GuiHelper.CreateNewChild();
            MainFormSingleton.ActivePictureBox.BackgroundImage = de.BitmapRight.InternalBitmap;
        }

        private void updateFilterlistToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var classe = Definitions.FilterList();
            // The StreamWriter overwrites the list file and writes each filter type's full name on
            // its own line.
            var writer = new StreamWriter(ImageRecognition2Definitions.FilterTypeStringListFile);
            foreach (var t in classe)
            {
                writer.WriteLine(t.FullName);
            }
            writer.Close();
        }

        private void minimizeAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetAllMDIChildsFormWindowState(FormWindowState.Minimized);
        }

        private void maximizeAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetAllMDIChildsFormWindowState(FormWindowState.Maximized);
        }

        private void normalSizeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetAllMDIChildsFormWindowState(FormWindowState.Normal);
        }

        /// <summary>
        /// The given window state is applied to every open MDI child.
        /// </summary>
        private void SetAllMDIChildsFormWindowState(FormWindowState _formWindowState)
        {
            foreach (Form child in MdiChildren)
            {
                child.WindowState = _formWindowState;
            }
        }

        private void base64FL2IBarcodeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var dialog = new OpenFileDialog();
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // The whole chosen file is read as one string and treated as base64 text.
            var reader = new StreamReader(dialog.FileName);
            var str = reader.ReadToEnd();

            DecodeBarcodePictureFromString(str);

        }

        private byte[] Decode(string str)
        {
            // Convert.FromBase64String ignores whitespace and throws FormatException when the text
            // is not valid base64.
            var asb64 = Convert.FromBase64String(str);

            return asb64;
        }

        /// <summary>
        /// Each decoded byte becomes one pixel of a single-row image, written left to right as a
        /// gray level. Bytes 0, 128 and 255 give a 3 by 1 strip of black, mid-gray and white. The
        /// strip is then stretched to 500 pixels tall, so each byte shows as a vertical bar. An
        /// empty decoded array gives width 0, and the Bitmap constructor rejects that with an
        /// ArgumentException.
        /// </summary>
        private void DecodeBarcodePictureFromString(string _sFileToDecode)
        {
            var x = 0;
            var y = 0;
            var height = 1;
            var data = Decode(_sFileToDecode);

            var width = data.Length;

            var bmp = new UnsafeBitmap(new Bitmap(width, height));
            var pos = 0;

            for (y = 0; y < height; y++)
            {
                for (x = 0; x < width; x++)
                {
                    bmp.SetGrayPixel(x, y, data[pos]);
                    pos++;
                }
            }

            bmp.Dispose();
            // The Bitmap(Image, Size) constructor makes a new scaled bitmap, so the box shows a
            // resized copy of the strip.
            MainFormSingleton.ActivePictureBox.BackgroundImage = new Bitmap(bmp.InternalBitmap, new Size(width, 500));

            MainFormSingleton.ActivePictureBox.Invalidate();

        }

        private void extractLeftRightInterlacedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Even lines go into the current box and odd lines into a newly opened child. The
            // wrappers are disposed before their InternalBitmap objects are assigned.
            var evenodd = ExtractEvenOddInterlaced();
            evenodd.BitmapOdd.Dispose();
            evenodd.BitmapEven.Dispose();
            MainFormSingleton.ActivePictureBox.BackgroundImage = evenodd.BitmapEven.InternalBitmap;
            var f = GuiHelper.CreateNewChild();
            MainFormSingleton.ActivePictureBox.BackgroundImage = evenodd.BitmapOdd.InternalBitmap;

        }

        /// <summary>
        /// The Deinterlace object is returned, rather than one image, so callers can read both
        /// BitmapEven and BitmapOdd.
        /// </summary>
        private Deinterlace ExtractEvenOddInterlaced()
        {
            var evenodd = new Deinterlace(DEINTERLACE.EVENODD);
            evenodd.Execute((UnsafeBitmap)MainFormSingleton.ActivePictureBox.BackgroundImage);

            return evenodd;
        }

        private void interlacedToAnaglyphToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var evenodd = ExtractEvenOddInterlaced();
            var ana = new Anaglyph { Mode = AnaglyphMode.GrayScaleCompare };
            // The even lines serve as the left image and the odd lines as the right image of the
            // anaglyph, which replaces the active image.
            var ubitmap = ana.Process(evenodd.BitmapEven, evenodd.BitmapOdd);
            ubitmap.UnlockImage();

            MainFormSingleton.ActivePictureBox.BackgroundImage = ubitmap.InternalBitmap;
            evenodd.BitmapEven.Dispose();
            evenodd.BitmapOdd.Dispose();
        }

        private void singleLayerMultiThresholdToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // These dialogs are modal, owned by this form, and receive the current image or
            // nothing.
            var form = new FormSingleLayerMultipleThreshold((Bitmap)MainFormSingleton.ActivePictureBox.BackgroundImage);
            form.ShowDialog(this);
        }

        private void colorFilterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var form = new FormColorFilter { imgOriginal = MainFormSingleton.ActivePictureBox.BackgroundImage };
            form.ShowDialog(this);
        }

        private void variationsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var form = new FormVariations();
            form.ShowDialog(this);
        }

        private void adjustBrightnessToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var form = new FormAdjustBrightness(MainFormSingleton.ActivePictureBox.BackgroundImage);
            form.ShowDialog(this);
        }

        private void sISThresholdToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void variationalThresholdToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void hysteresisThresholdToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void mode1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Activates FloodFillTool on the active child form.
            MainFormSingleton.ActiveFormChild.ActivateTool(typeof(FloodFillTool), true);
        }

        private void imageStatisticsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The statistics window opens as a non-blocking MDI child.
            Form f = new FormStatistics(MainFormSingleton.ActivePictureBox.BackgroundImage) { MdiParent = this };
            f.Show();
        }

        #region Form Designer Stuff

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "System.Windows.Forms.ToolStripManager..ctor")]
        protected override void Dispose(bool disposing)
        {
            // components is null when no designer component needed disposal. When disposing is
            // false, managed objects are left alone and only the base class runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
