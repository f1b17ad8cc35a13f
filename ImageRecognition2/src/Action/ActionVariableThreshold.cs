/*
 * Runs an interactive variable-threshold dialog on the active picture box's image. Run gives the
 * dialog a clone of that image, with 0 and 255 passed to its constructor, and subscribes the red,
 * green and blue trackbars to trackb_Scroll. Each scroll copies the form's values into m_Filter
 * and calls Execute. Execute builds a separate VariableThreshold from the form, runs it in
 * parallel on a fresh copy of the dialog's original image and shows that in the preview. On OK, a
 * new filter with the three slider values, the keep-colors box and an empty formula is applied to
 * the active picture box's bitmap.
 */
using System;
using LowLevelGraphics;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing;
using LowLevelGraphics.Filter;
using System.Security.Cryptography;
using ImageRecognition2.Forms;

namespace ImageRecognition2.Action
{
    /// <summary>
    /// Summary description for ActionVariableThreshold.
    /// </summary>
    public class ActionVariableThreshold : AbstractCommand
    {
        #region Fields: protected LowLevelGraphics.Filter.BaseImageFilter m_Filter = null;
        /// <summary>
        /// trackb_Scroll casts m_Filter to VariableThreshold. A filter of another type supplied
        /// through the constructor or Filter property makes that cast throw as soon as a slider
        /// moves.
        /// </summary>
        protected LowLevelGraphics.Filter.BaseImageFilter m_Filter = null;
        #endregion

        #region Fields: protected ImageRecognition2.Forms.FormVariableThreshold formFilter = null;
        protected ImageRecognition2.Forms.FormVariableThreshold formFilter = null;
        #endregion

        #region Constructors: public ActionVariableThreshold()
        public ActionVariableThreshold()
        {
            m_Filter = new VariableThreshold();
        }
        #endregion

        #region Constructors: public ActionVariableThreshold( LowLevelGraphics.Filter.BaseImageFilter _filter )
        public ActionVariableThreshold( LowLevelGraphics.Filter.BaseImageFilter _filter )
        {
            m_Filter = _filter;
        }
        #endregion

        #region Properties: public LowLevelGraphics.Filter.BaseImageFilter Filter
        public LowLevelGraphics.Filter.BaseImageFilter Filter
        {
            get { return m_Filter; }
            set { m_Filter = value; }
        }
        #endregion

        #region Methods: public override void Run( object sender, EventArgs e ) public override
        /// <summary>
        /// Run ...
        /// </summary>
        public override void Run( object sender, EventArgs e )
        {
            formFilter = new ImageRecognition2.Forms.FormVariableThreshold( (Image)MainFormSingleton.ActivePictureBox.BackgroundImage.Clone(), 0, 255 );

            // Only the three trackbars refresh the preview. The keep-colors box and formula text
            // are read at those moments and on OK.
            formFilter.trackbRed.Scroll += new System.EventHandler( this.trackb_Scroll );
            formFilter.trackbGreen.Scroll += new System.EventHandler( this.trackb_Scroll );
            formFilter.trackbBlue.Scroll += new System.EventHandler( this.trackb_Scroll );

            DialogResult dlgResult = formFilter.ShowDialog();
            if ( dlgResult == DialogResult.OK )
            {
                Bitmap bmp = (Bitmap)MainFormSingleton.ActivePictureBox.BackgroundImage;

                m_Filter = new VariableThreshold( formFilter.chkbKeepColors.Checked, formFilter.trackbRed.Value, formFilter.trackbGreen.Value, formFilter.trackbBlue.Value, string.Empty );
                // The returned wrapper is disposed at once, since the result is expected in bmp,
                // which remains the picture box's image.
                LowLevelGraphics.UnsafeBitmap unsafeBmp = m_Filter.Execute( (UnsafeBitmap)bmp );
                unsafeBmp.Dispose();
            }
        }

        private void trackb_Scroll( object sender, EventArgs e )
        {
            VariableThreshold vThreshold = (VariableThreshold)m_Filter;

            vThreshold.R = formFilter.trackbRed.Value;
            vThreshold.G = formFilter.trackbGreen.Value;
            vThreshold.B = formFilter.trackbBlue.Value;
            vThreshold.KeepColors = formFilter.chkbKeepColors.Checked;
            vThreshold.Formula = formFilter.textBox1.Text;

            Execute( formFilter );
        }

        private void Execute( ImageRecognition2.Forms.FormVariableThreshold formFilter )
        {
            // Starting every preview from the original keeps earlier previews from compounding.
            Bitmap bmpFilterCopy = (Bitmap)formFilter.imgOriginal.Clone();
            VariableThreshold filter = new VariableThreshold( formFilter.chkbKeepColors.Checked, formFilter.trackbRed.Value, formFilter.trackbGreen.Value, formFilter.trackbBlue.Value, formFilter.textBox1.Text );
            filter.ProcessingMode = PROCESSING_MODE.PROCESS_PARALLELY;
            LowLevelGraphics.UnsafeBitmap unsafeBmp = filter.Execute( (UnsafeBitmap)bmpFilterCopy );
            unsafeBmp.Dispose();
            formFilter.pictureBox1.BackgroundImage = bmpFilterCopy;
        }
        #endregion
    }
}
