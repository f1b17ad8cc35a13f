/*
 * Drives a brightness-and-contrast dialog for the image in the active picture box. Run gives the
 * dialog a clone of that image and hooks both trackbars to Execute. Execute re-applies both
 * filters to a fresh copy of the dialog's original image and shows the result in the preview. Only
 * when the dialog closes with OK are the two filters, rebuilt from the final slider values,
 * applied to the active picture box's own bitmap: brightness first, then contrast.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using LowLevelGraphics;
using LowLevelGraphics.Filter;

using ImageRecognition2.Forms;

namespace ImageRecognition2.Action
{
    /// <summary>
    /// Summary description for ActionBrightnessContrast.
    /// </summary>
    public class ActionBrightnessContrast : AbstractCommand
    {
        protected LowLevelGraphics.Filter.BaseImageFilter m_FilterBrightness = new LowLevelGraphics.Filter.Brightness();
        protected LowLevelGraphics.Filter.BaseImageFilter m_FilterContrast = new LowLevelGraphics.Filter.Contrast();

        #region Constructors: public ActionBrightnessContrast()
        public ActionBrightnessContrast()
        {
        }
        #endregion

        #region Methods: public override void Run( object sender, EventArgs e ) public override
        /// <summary>
        /// Run ...
        /// </summary>
        public override void Run( object sender, EventArgs e )
        {
            FormBrightnessContrast formFilter = new FormBrightnessContrast( (Image)MainFormSingleton.ActivePictureBox.BackgroundImage.Clone() );
            // The anonymous handlers capture formFilter, so any scroll previews with the current
            // values of both sliders, not just the one that moved.
            formFilter.trackbAmount.Scroll += delegate( object senderTemp, EventArgs eTemp ) { this.Execute( formFilter ); };
            formFilter.tracbkContrast.Scroll += delegate( object senderTemp, EventArgs eTemp ) { this.Execute( formFilter ); };

            DialogResult dlgResult = formFilter.ShowDialog();
            if ( dlgResult == DialogResult.OK )
            {
                Bitmap bmp = (Bitmap)MainFormSingleton.ActivePictureBox.BackgroundImage;

                m_FilterBrightness = new Brightness( formFilter.trackbAmount.Value );
                // The contrast value is narrowed to sbyte. The default unchecked conversion wraps
                // values outside -128..127, so 200 would become -56.
                m_FilterContrast = new Contrast( (sbyte)formFilter.tracbkContrast.Value );

                // The returned wrapper is disposed at once. The change is expected to land in bmp
                // itself, which stays the picture box's image.
                LowLevelGraphics.UnsafeBitmap unsafeBmp = m_FilterBrightness.Execute( (UnsafeBitmap)bmp );
                unsafeBmp.Dispose();
                unsafeBmp = m_FilterContrast.Execute( (UnsafeBitmap)bmp );
                unsafeBmp.Dispose();
            }
        } // Run()
        #endregion

        #region Method: private void Execute( ImageRecognition2.Forms.FormBrightnessContrast formFilter )
        private void Execute( ImageRecognition2.Forms.FormBrightnessContrast formFilter )
        {
            // Each preview starts from the unfiltered original, so moving a slider back undoes its
            // effect instead of stacking on the last preview.
            Bitmap bmpFilterCopy = (Bitmap)formFilter.imgOriginal.Clone();
            // CreateInstance keeps the concrete type the field currently holds. That type needs a
            // constructor taking one int, and the contrast type needs one taking an sbyte.
            m_FilterBrightness = (LowLevelGraphics.Filter.BaseImageFilter)Activator.CreateInstance( m_FilterBrightness.GetType(), new object[ ] { formFilter.trackbAmount.Value } );
            m_FilterContrast = (LowLevelGraphics.Filter.BaseImageFilter)Activator.CreateInstance( m_FilterContrast.GetType(), new object[ ] { (sbyte)formFilter.tracbkContrast.Value } );
            m_FilterBrightness.ProcessingMode = PROCESSING_MODE.PROCESS_PARALLELY;
            m_FilterContrast.ProcessingMode = PROCESSING_MODE.PROCESS_PARALLELY;
            LowLevelGraphics.UnsafeBitmap unsafeBmp = m_FilterBrightness.Execute( (UnsafeBitmap)bmpFilterCopy );
            unsafeBmp.Dispose();
            unsafeBmp = m_FilterContrast.Execute( (UnsafeBitmap)bmpFilterCopy );
            unsafeBmp.Dispose();
            formFilter.pictureBox1.BackgroundImage = bmpFilterCopy;
        }
        #endregion
    } // public class ActionBrightnessContrast
} // namespace ImageRecognition2.Action
