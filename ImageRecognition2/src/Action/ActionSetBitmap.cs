/*
 * Replaces the active picture with whatever the stored BitmapDelegate returns when given the
 * current picture; a null return leaves the picture box with no background image.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ImageRecognition2.Action
{
	public class ActionSetBitmap: AbstractCommand
	{
        public ActionSetBitmap(BitmapDelegate _delegate)
		{
            m_Delegate = _delegate;
		}

        public override void Run(object sender, EventArgs e)
		{
            Bitmap bmp = m_Delegate.Invoke(
                (Bitmap)MainFormSingleton.ActivePictureBox.BackgroundImage);
            MainFormSingleton.ActivePictureBox.BackgroundImage = bmp;
		}

        #region private fields
        private BitmapDelegate m_Delegate = null;
        #endregion
    }
    
}
