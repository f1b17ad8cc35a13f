/*
 * Runs a 3x3 convolution on the active picture's background image, using the kernel from
 * FormConvolution, but only when that dialog closes with OK.
 */
using System;
using System.Windows.Forms;
using LowLevelGraphics;
using LowLevelGraphics.Filter;
using LowLevelGraphics.Forms;

namespace ImageRecognition2.Action
{
    public class ActionConvolution :
        AbstractCommand
    {
        public ActionConvolution()
        {
        }

        public override void Run(object sender, EventArgs e)
        {
            FormConvolution formConvolution = new FormConvolution();
            if (formConvolution.ShowDialog() == DialogResult.OK)
            {
                System.Drawing.Bitmap temp = (System.Drawing.Bitmap)MainFormSingleton.ActivePictureBox.BackgroundImage;
                // The UnsafeBitmap that Execute returns is disposed as soon as the empty using
                // block ends.
                using (UnsafeBitmap temp2 = (new Convolution3x3(formConvolution.Matrix)).Execute(temp))
                {
                }
            }	
        }
    }
}
