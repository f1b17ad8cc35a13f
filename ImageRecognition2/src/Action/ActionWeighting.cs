/*
 * Runs a Weighting filter with fixed arguments 1 and 0 on the active picture, without any dialog;
 * the filter's result is disposed as soon as Execute returns.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using LowLevelGraphics;
using LowLevelGraphics.Extractors;
using LowLevelGraphics.Filter;
using LowLevelGraphics.Forms;

namespace ImageRecognition2.Action
{	
	public class ActionWeighting: AbstractCommand
	{
		public ActionWeighting()
		{
		}

		public override void Run(object sender, EventArgs e)
		{
            Bitmap bmp = (Bitmap)MainFormSingleton.ActivePictureBox.BackgroundImage;
            BaseImageFilter filter = new Weighting(1,0);
            using (UnsafeBitmap bmpNew = filter.Execute(bmp))
            {
            }		 			
		}
	}
}
