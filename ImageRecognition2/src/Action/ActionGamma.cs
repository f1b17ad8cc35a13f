/*
 * Asks for red, green and blue gamma values, each preset to 1.0, and on OK builds a Gamma filter
 * from them. The filter is applied to the active picture box's background image, cast first to
 * Bitmap and then to UnsafeBitmap, and the returned UnsafeBitmap is disposed.
 */
using System;
using LowLevelGraphics;
using LowLevelGraphics.Filter;
using LowLevelGraphics.Forms;
using System.Drawing;
using System.Windows.Forms;

namespace ImageRecognition2.Action
{
    public class ActionGamma : AbstractCommand
    {
        public ActionGamma()
        {                        
        }

        public override void Run(object sender, EventArgs e)
        {
            FormGammaInput formGammaInput = new FormGammaInput();
            formGammaInput.blue = formGammaInput.green = formGammaInput.red = 1.0;
            if(formGammaInput.ShowDialog() == DialogResult.OK)
            {              
                Bitmap bmp = (Bitmap)((PictureBox) MainFormSingleton.ActivePictureBox).BackgroundImage;                                  
                UnsafeBitmap result = new Gamma(formGammaInput.red, formGammaInput.green, formGammaInput.blue).Execute((UnsafeBitmap)bmp);
                result.Dispose();
            }
        }
    }
}
