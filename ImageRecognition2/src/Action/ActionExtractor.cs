/*
 * Runs the extractor on the image of a picture box fixed at construction. Run builds a new
 * Extractor, calls Prepare before Extract, and passes the picture box's background image as a
 * Bitmap.
 */
using System;

using LowLevelGraphics;
using LowLevelGraphics.Extractors;
using System.Drawing;
using System.Windows.Forms;

namespace ImageRecognition2.Action
{
    /// <summary>
    /// Summary description for ExtractorAction.
    /// </summary>
    public class ActionExtractor : AbstractCommand
    {
        #region Fields: private System.Windows.Forms.PictureBox m_PictureBox = null;
        private System.Windows.Forms.PictureBox m_PictureBox = null;
        #endregion

        #region Constructors: public ActionExtractor( System.Windows.Forms.PictureBox _pictureBox )
        public ActionExtractor( System.Windows.Forms.PictureBox _pictureBox )
        {
            m_PictureBox = _pictureBox;
        }
        #endregion

        #region Methods: public override void Run( object sender, EventArgs e ) public override
        /// <summary>
        /// Run ...
        /// </summary>
        public override void Run( object sender, EventArgs e )
        {
            Bitmap bmp = null;
            Extractor extractor = new Extractor();
            extractor.Prepare();
            // The second argument is a local that is never assigned, so it is always null here.
            extractor.Extract( (Bitmap)m_PictureBox.BackgroundImage, bmp );
        }
        #endregion
    }
}
