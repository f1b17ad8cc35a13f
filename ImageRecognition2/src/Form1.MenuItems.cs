/*
 * Menu click handlers for the main MDI form. Many work on the BackgroundImage of
 * MainFormSingleton.ActivePictureBox, casting it to PictureBox on every use and assuming an image
 * is loaded. Resize entries compute a new size and swap in the output of BitmapFunctions.Resize;
 * capture, screenshot, online-search and paste entries swap in an image from a dialog or the
 * clipboard; profile entries hand the image to ShowProfile. Check-item handlers flip their own
 * Checked flag, and two copy it into GuiHelper.m_bOpenNewChildOnAction or
 * m_bUseStandardFileDialog. DEBUG is defined so the Debug.WriteLine traces stay compiled in.
 */
#define DEBUG

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LowLevelGraphics;
using LowLevelGraphics.Filter;
using LowLevelGraphics.Forms;
using ImageRecognition2.Forms;
using Microsoft.Win32;
using ImageRecognition2.Action;
using System.Diagnostics;

using LowLevelGraphics.Histograms;
using System.Linq;
using LowLevelGraphics.ImageAcquiring;


namespace ImageRecognition2
{
    public partial class Form1 : Form
    {       
        /// <summary>
        /// 
        /// </summary>
        public static Dictionary<IFilter, String> m_aFilter = new Dictionary<IFilter, String>();

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void quitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Static, since it touches no instance members; Application.Exit tells every message
            // loop to stop and closes the application's windows once pending messages are
            // processed.
            Application.Exit();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void reloadImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Forwards to Reload on this form; openIToolStripMenuItem_Click makes the same call,
            // so both entries behave the same.
            Reload();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void saveImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Forwards to SaveSettings; this handler writes nothing by itself.
            SaveSettings();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void quitToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Same exit path as quitToolStripMenuItem_Click, wired to a second menu entry.
            Application.Exit();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lokalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Loading from a local source is left entirely to OpenNewPicture; nothing is done
            // before or after the call.
            OpenNewPicture();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void onlineToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Delegates to OpenFromUrl with no handling of its own.
            OpenFromUrl();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void videoToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Delegates to OpenVideo with no handling of its own.
            OpenVideo();
        }

        #region toolstripmenuitems

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void openIToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Calls Reload, the same method the reload entry uses, so this entry shows no file
            // picker of its own.
            Reload();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void saveAsIToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void undoIToolStripMenuItem_Click(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void originalSizeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // ImageLayout.Center draws the background image at its own pixel size in the middle of
            // the control instead of stretching, zooming or tiling it; the Invalidate that follows
            // forces the repaint.
            Debug.WriteLine("Original size");

            ((PictureBox) MainFormSingleton.ActivePictureBox).BackgroundImageLayout = ImageLayout.Center;            

            ((PictureBox) MainFormSingleton.ActivePictureBox).Invalidate();
            Bitmap bmp = (Bitmap)((PictureBox) MainFormSingleton.ActivePictureBox).BackgroundImage;                        
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void histogramToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Bitmap is sealed, so the second cast to UnsafeBitmap can only compile through a
            // user-defined conversion that UnsafeBitmap declares from Bitmap.
            UnsafeBitmap bmp = (UnsafeBitmap)(Bitmap)((PictureBox)MainFormSingleton.ActivePictureBox).BackgroundImage;
            Histogram histogram = new Histogram(bmp);
            bmp.UnlockImage();
            ((PictureBox)MainFormSingleton.ActivePictureBox).Invalidate();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void hueKreuzToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The second placeholder receives the hueProfilToolStripMenuItem object itself, so the
            // trace shows its ToString result, which for a ToolStripItem is its Text.
            Debug.WriteLine(String.Format("{0}: {1}", hueKreuzToolStripMenuItem.Name, hueProfilToolStripMenuItem));
            // The same two-step cast as in the histogram handler: Image to Bitmap, then the
            // user-defined conversion to UnsafeBitmap.
            UnsafeBitmap ubitmap = (UnsafeBitmap)(Bitmap)((PictureBox)MainFormSingleton.ActivePictureBox).BackgroundImage;            
            // Uses the four-argument ShowProfile with false and PROCESSING_MODE.hueKreuz; the
            // left-to-right brightness entry uses the two-argument form instead.
            ShowProfile(ubitmap, "Hue-Profil", false, PROCESSING_MODE.hueKreuz);                           
        }

        #endregion

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void tileVerticalAfterActionStripMenuItem_Click(object sender, EventArgs e)
        {
            Debug.WriteLine(String.Format("{0}:{1}", tileVerticalAfterActionStripMenuItem.Name, "tile vertical after action"));
            // Only the check mark flips; its Checked value is the only place this option is
            // stored, and nothing is copied into GuiHelper.
            tileVerticalAfterActionStripMenuItem.Checked = !tileVerticalAfterActionStripMenuItem.Checked;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void tileHorizontalAfterActionHorizontalTeilenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Debug.WriteLine(String.Format("{0}:{1}", tileHorizontalAfterActionHorizontalTeilenToolStripMenuItem.Name, "tile horizontal after action"));
            // Same pattern as the vertical variant: the menu item's Checked value is the sole
            // record of this option.
            tileHorizontalAfterActionHorizontalTeilenToolStripMenuItem.Checked = !tileHorizontalAfterActionHorizontalTeilenToolStripMenuItem.Checked;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void maskeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Debug.WriteLine(String.Format("{0}:{1}", maskeToolStripMenuItem.Name, "Mask"));
            FormMask formMask = new FormMask();
            // Setting MdiParent before Show opens the mask form as a child window inside this form
            // rather than as a separate top-level window; a new FormMask is created on every
            // click.
            formMask.MdiParent = this;
            formMask.Show();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void openChildsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Debug.WriteLine(String.Format("{0}:{1}", childsToolStripMenuItem.Name, "childs"));
            FormChildList formChildList = new FormChildList();
            // As with the mask form, MdiParent must be set before Show so the list opens inside
            // this MDI container.
            formChildList.MdiParent = this;
            formChildList.Show();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void newWindowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Debug.WriteLine(String.Format("{0}:{1}", neuesFensterToolStripMenuItem.Name, "childs"));
            // The form returned by CreateNewChild is not kept here; the paste handler makes the
            // same call and activates the result.
            GuiHelper.CreateNewChild();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void copyToNewWindowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Delegates to NewWindowOpenCopy with no handling of its own.
            NewWindowOpenCopy();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void lastLoadedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Delegates to NewWindowLastLoaded with no handling of its own.
            NewWindowLastLoaded();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cascadeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Debug.WriteLine(String.Format("{0}:{1}", cascadeToolStripMenuItem.Name, "cascade"));
            // LayoutMdi rearranges all MDI children of this form; Cascade overlaps them with
            // offset title bars.
            LayoutMdi(MdiLayout.Cascade);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void iconsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Debug.WriteLine(String.Format("{0}:{1}", iconsToolStripMenuItem.Name, "icons"));
            // ArrangeIcons moves only minimized children, lining up their icons inside the client
            // area.
            LayoutMdi(MdiLayout.ArrangeIcons);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tileHorizontalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Debug.WriteLine(String.Format("{0}:{1}", tileHorizontalToolStripMenuItem.Name, "tile horizontal"));
            // TileHorizontal tiles all children horizontally within the client area.
            LayoutMdi(MdiLayout.TileHorizontal);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tileVerticalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Debug.WriteLine(String.Format("{0}:{1}", tileVerticalToolStripMenuItem.Name, "tile vertical"));
            // TileVertical tiles all children vertically within the client area.
            LayoutMdi(MdiLayout.TileVertical);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void useFilterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Debug.WriteLine(String.Format("{0}:{1}", filterAnwendenAufToolStripMenuItem.Name, "use filter to..."));

            // A fresh FormFilterPreferences replaces whatever the static field held on every
            // click, and ShowDialog blocks until the user closes it.
            formFilterPreferences = new FormFilterPreferences();
            formFilterPreferences.ShowDialog();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void pixelscannerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Debug.WriteLine(String.Format("{0}:{1}", pixelscannerToolStripMenuItem.Name, "pixelscanner"));            
            // FormPixelScanner receives the current background image itself; the modal ShowDialog
            // keeps the user from switching the active window while the scanner is open.
            Form formPixelScanner = new FormPixelScanner((Bitmap)((PictureBox)MainFormSingleton.ActivePictureBox).BackgroundImage);
            formPixelScanner.ShowDialog();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void colorSamplesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Debug.WriteLine(String.Format("{0}:{1}", colorSamplesToolStripMenuItem.Name, "colorsamples"));
            Form formColorSamples = new FormColorSample();
            // Show(this) makes this form the owner, so the modeless color-samples window stays
            // above it and is minimized and closed with it.
            formColorSamples.Show(this);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void openNewWindowAfterActionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Debug.WriteLine(String.Format("{0}:{1}", openNewWindowAfterActionToolStripMenuItem.Name, 
                "open new window after action"));
            // The chained assignment flips the check mark and stores the same new value in
            // GuiHelper.m_bOpenNewChildOnAction, keeping menu and static flag in step; e.g. an
            // unchecked item becomes checked and the flag becomes true.
            GuiHelper.m_bOpenNewChildOnAction = openNewWindowAfterActionToolStripMenuItem.Checked = !openNewWindowAfterActionToolStripMenuItem.Checked;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void copyToClipboardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Debug.WriteLine(String.Format("{0}:{1}", copyToClipboardToolStripMenuItem.Name, "copy to clipboard"));
            // Placed on the clipboard as DataFormats.Bitmap, the same format
            // pasteFromClipboard_Click reads back.
            Clipboard.SetData(DataFormats.Bitmap,
                              ((PictureBox) MainFormSingleton.ActivePictureBox).BackgroundImage);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void redoLastCommandToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Debug.WriteLine(String.Format("{0}:{1}", redoLastCommandToolStripMenuItem.Name, "redo last command"));
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void pasteFromClipboard_Click(object sender, EventArgs e)
        {
            Debug.WriteLine(String.Format("{0}:{1}", pasteFromClipboard.Name, "paste from clipboard"));            
            // With no active child a new one is created first. If activation still gives no active
            // child, the paste is dropped without a message.
            if (ActiveMdiChild == null)
            {
                Form form = GuiHelper.CreateNewChild();
                form.Activate();
                if (ActiveMdiChild == null)
                {
                    return;
                }
            }
            // The as cast yields null both when the clipboard holds nothing in bitmap format and
            // when the data is of another type, so both cases reach the message below.
            Bitmap bitmap = Clipboard.GetData(DataFormats.Bitmap) as Bitmap;
            if(bitmap != null)
            {
                // With an active MDI child but no active picture box, the clipboard image is
                // dropped without a message.
                if (MainFormSingleton.ActivePictureBox != null)
                {
                    ((PictureBox) MainFormSingleton.ActivePictureBox).BackgroundImage = bitmap;                    
                }
            }
            else
            {
                MessageBox.Show("Clipboard contains no picture!");
            }
        }

        
        /// <summary>
        /// Flips only the check mark of automaticToolStripMenuItem; that Checked value is the sole
        /// record of this option.
        /// </summary>
        private void automaticToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Debug.WriteLine(String.Format("{0}:{1}", automaticToolStripMenuItem.Name, "automatic"));
            automaticToolStripMenuItem.Checked = !automaticToolStripMenuItem.Checked;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void quarterSizeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Debug.WriteLine(String.Format("{0}:{1}", quarterSizeToolStripMenuItem.Name, "quarter size"));

            // Each side is divided by 4 with integer division, so 1030x770 becomes 257x192; an
            // image under 4 pixels wide or high gives a zero dimension.
            Size size = new Size(((PictureBox) MainFormSingleton.ActivePictureBox).BackgroundImage.Size.Width/4, 
                                         ((PictureBox) MainFormSingleton.ActivePictureBox).BackgroundImage.Size.Height/4);
            // The resized bitmap replaces the background image; the previous image object is not
            // disposed here.
            Bitmap bitmap = BitmapFunctions.Resize(
                                            (Bitmap)((PictureBox)MainFormSingleton.ActivePictureBox).BackgroundImage, size);
            ((PictureBox)MainFormSingleton.ActivePictureBox).BackgroundImage = bitmap;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void größeToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            Debug.WriteLine(String.Format("{0}:{1}", größeToolStripMenuItem1.Name, "size double"));

            // Both sides are divided by 8 with integer truncation, e.g. 800x600 becomes 100x75;
            // anything under 8 pixels on a side gives zero.
            Size size = new Size(((PictureBox)MainFormSingleton.ActivePictureBox).BackgroundImage.Size.Width / 8,
                                         ((PictureBox)MainFormSingleton.ActivePictureBox).BackgroundImage.Size.Height / 8);
            Bitmap bitmap = BitmapFunctions.Resize(
                                            (Bitmap)((PictureBox)MainFormSingleton.ActivePictureBox).BackgroundImage, size);
            ((PictureBox)MainFormSingleton.ActivePictureBox).BackgroundImage = bitmap;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void größeToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            Debug.WriteLine(String.Format("{0}:{1}", größeToolStripMenuItem2.Name, "size double"));

            // Both sides are divided by 16 with integer truncation, e.g. 800x600 becomes 50x37,
            // because 600/16 = 37.5 is cut to 37.
            Size size = new Size(((PictureBox)MainFormSingleton.ActivePictureBox).BackgroundImage.Size.Width / 16,
                                         ((PictureBox)MainFormSingleton.ActivePictureBox).BackgroundImage.Size.Height / 16);
            Bitmap bitmap = BitmapFunctions.Resize(
                                            (Bitmap)((PictureBox)MainFormSingleton.ActivePictureBox).BackgroundImage, size);
            ((PictureBox)MainFormSingleton.ActivePictureBox).BackgroundImage = bitmap;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void defaultFileDialogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Debug.WriteLine(String.Format("{0}:{1}", defaultFileDialogToolStripMenuItem.Name, "use standard file dialog"));
            // Same chained toggle as the new-window option, storing the new Checked value in this
            // form's m_bUseStandardFileDialog.
            m_bUseStandardFileDialog = defaultFileDialogToolStripMenuItem.Checked = !defaultFileDialogToolStripMenuItem.Checked;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void brightnessGradientLeftRightToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Debug.WriteLine(String.Format("{0}:{1}", brightnessGradientLeftRightToolStripMenuItem.Name, "brightness profile (left->right)"));

            // The same two-step cast as the other profile entries, needed to reach the
            // user-defined UnsafeBitmap conversion.
            UnsafeBitmap ubitmap = (UnsafeBitmap)(Bitmap)((PictureBox)MainFormSingleton.ActivePictureBox).BackgroundImage;
            // The two-argument ShowProfile is used here, with no processing mode.
            ShowProfile(ubitmap, "Brightness profile left->right");
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void doubleSwizeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Debug.WriteLine(String.Format("{0}:{1}", doubleSizeToolStripMenuItem.Name, "double size"));

            // No upper bound is applied, so each use quadruples the pixel count: 1000x800 becomes
            // 2000x1600, then 4000x3200.
            Size size = new Size(((PictureBox)MainFormSingleton.ActivePictureBox).BackgroundImage.Size.Width*2, 
                      ((PictureBox)MainFormSingleton.ActivePictureBox).BackgroundImage.Size.Height*2);
            Bitmap bitmap = BitmapFunctions.Resize(
                                            (Bitmap)((PictureBox) MainFormSingleton.ActivePictureBox).BackgroundImage, size);                                        
            ((PictureBox) MainFormSingleton.ActivePictureBox).BackgroundImage = bitmap;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void halfSizeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Debug.WriteLine(String.Format("{0}:{1}", halfSizeToolStripMenuItem.Name, "half size"));

            // Integer division drops odd pixels: 1025x769 becomes 512x384.
            Size size = new Size(((PictureBox)MainFormSingleton.ActivePictureBox).BackgroundImage.Size.Width / 2, 
                                 ((PictureBox)MainFormSingleton.ActivePictureBox).BackgroundImage.Size.Height / 2);
            Bitmap bitmap = BitmapFunctions.Resize(
                                            (Bitmap) ((PictureBox) MainFormSingleton.ActivePictureBox).BackgroundImage, size);
            ((PictureBox) MainFormSingleton.ActivePictureBox).BackgroundImage = bitmap;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void openCaptureDeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Debug.WriteLine(String.Format("{0}:{1}", halfSizeToolStripMenuItem.Name, "webcam capturing device"));

            // The dialog is kept in the static formCapture field and replaced on each click; only
            // an OK result copies its Image into the active picture box, and any other result
            // leaves the current image untouched.
            formCapture = new FormCapture();            
            if (formCapture.ShowDialog() == DialogResult.OK)
            {
                ((PictureBox) MainFormSingleton.ActivePictureBox).BackgroundImage = formCapture.Image;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void skriptkonsoleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Debug.WriteLine(String.Format("{0}:{1}", halfSizeToolStripMenuItem.Name, "start script console (imagescriptconsole.exe)"));
            // The executable is resolved against the application's base directory, so it is found
            // next to this program whatever the current working directory is.
            string sPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"ImageScriptConsole.exe");
            // If the file is missing, Process.Start throws a Win32Exception, which this handler
            // does not catch.
            Process.Start(sPath);
        }

        private static FormTypeCommand formTypeCommand = null;

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void searchOnlinePicsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Debug.WriteLine(String.Format("{0}:{1}", onlineToolStripMenuItem.Name, "search online pics"));

            // A new search dialog is created per click; on OK its Image replaces the background,
            // and Invalidate forces the repaint.
            FormOnlinePicSearch formOnlinePicSearch = new FormOnlinePicSearch();
            if (formOnlinePicSearch.ShowDialog() == DialogResult.OK)
            {
                ((PictureBox)MainFormSingleton.ActivePictureBox).BackgroundImage = formOnlinePicSearch.Image;
                ((PictureBox) MainFormSingleton.ActivePictureBox).Invalidate();
            }
        }

        /// <summary>
        /// The screenshot is taken over only when the modal dialog returns OK and has produced a
        /// non-null Screenshot; in every other case the current image stays.
        /// </summary>
        private void screenshotToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Debug.WriteLine(String.Format("{0}:{1}", onlineToolStripMenuItem.Name, "screenshot"));
            FormScreenshot formScreenshot = new FormScreenshot();
            if (formScreenshot.ShowDialog() == DialogResult.OK)
            {
                if (formScreenshot.Screenshot != null)
                {
                    ((PictureBox)MainFormSingleton.ActivePictureBox).BackgroundImage = formScreenshot.Screenshot;                                        
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void luminanceProfileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Debug.WriteLine(String.Format("{0}:{1}", luminanceProfileToolStripMenuItem.Name, "luminance profile"));

            // Here the Image is cast straight to UnsafeBitmap, without the intermediate Bitmap
            // cast the other profile entries use.
            UnsafeBitmap ubitmap = (UnsafeBitmap)((PictureBox)MainFormSingleton.ActivePictureBox).BackgroundImage;
            // Uses the four-argument ShowProfile with true and PROCESSING_MODE.luminanceProfile.
            ShowProfile(ubitmap, "Luminance Profile", true, PROCESSING_MODE.luminanceProfile);            
        }

        /// <summary>
        /// Blurs the input with GaussianBlur(10), passes the original and the blurred image to
        /// Sub.Process, shows the result in the active picture box and returns it.
        /// </summary>
        static UnsafeBitmap UBitmapJaggedToLine(UnsafeBitmap _bitmap)
        {
            GaussianBlur filterBlur = new GaussianBlur(10);
            // ExecuteCloned produces the image that the later passes and Sub work on.
            UnsafeBitmap blurred = filterBlur.ExecuteCloned(_bitmap);            
            // nWeight counts extra passes: with 3 the filter runs four times in all, once through
            // ExecuteCloned and three times through Execute.
            int nWeight = 3;
            for (int i = 0; i < nWeight; i++)
            {
                // Execute's return value is ignored, so these passes count only through changes
                // made to blurred itself.
                filterBlur.Execute(blurred);
            }
                        
            UnsafeBitmap bmpOrig = _bitmap;
            UnsafeBitmap bmpBlurF = blurred;
            Sub sub = new Sub();
            // The original comes first and the blurred image second; Sub.Process returns a new
            // UnsafeBitmap that outlives both inputs.
            UnsafeBitmap bmpSub = sub.Process(bmpOrig, bmpBlurF);
            bmpBlurF.Dispose();
            // The caller's _bitmap is disposed here too, so the caller must not use it after this
            // call; only bmpSub remains.
            bmpOrig.Dispose();

            ((PictureBox)MainFormSingleton.ActivePictureBox).BackgroundImage = bmpSub.InternalBitmap;                        
            
            // The result is both shown, through its InternalBitmap, and returned to the caller.
            return bmpSub;
        }

        /// <summary>
        /// Static, so one slot is shared by all Form1 instances; the capture handler overwrites it
        /// on each use.
        /// </summary>
        private static FormCapture formCapture = null;
        /// <summary>
        /// Static like formCapture; useFilterToolStripMenuItem_Click stores each newly created
        /// preferences dialog here.
        /// </summary>
        private static Form formFilterPreferences = null;
        private delegate bool BoolDelegateByte(Bitmap bmp, byte _byte);
        private delegate bool BoolDelegateSByte(Bitmap bmp, sbyte _sbyte);
        private delegate bool BoolDelegate(Bitmap bmp);
        private delegate bool BoolDelegateByteArray(Bitmap bmp, byte[,] _aByteArray);        
        private delegate bool BoolWeight(Bitmap bmp, Int32 nWeight);
        private delegate void VoidDelegateInt(Int32 nValue);
        private delegate void VoidDelegateIBitmap(IBitmap bmp);

        private delegate UnsafeBitmap VoidDelegate(UnsafeBitmap bmp);        
        private delegate void VoidDelegateApplication();
        private delegate void VoidDelegateParams(Bitmap bmp, params object[] args);
        private delegate void VoidDelegateByteArray(Bitmap bmp, byte[,] _aByteArray);
    }
}
