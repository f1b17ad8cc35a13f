/*
 * Segments the active picture by color. The shared color selection dialog is preset to 10, 10, 10,
 * and the R, G, B values chosen there go to a Segmentation filter whose result is disposed at
 * once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LowLevelGraphics;
using LowLevelGraphics.Extractors;
using LowLevelGraphics.Filter;
using ImageRecognition2.Forms;

namespace ImageRecognition2.Action
{	
	public class ActionSegmentate: AbstractCommand
	{
		public ActionSegmentate()
		{
		}

		public override void Run(object sender, EventArgs e)
		{
            Bitmap bmp = (Bitmap)MainFormSingleton.ActivePictureBox.BackgroundImage;
            // The dialog instance is shared through ActionChooseColor, so these presets overwrite
            // whatever values it last held.
            FormColorSelection dlg = ActionChooseColor.FormColorSelection;
            dlg.R = 10;
            dlg.G = 10;
            dlg.B = 10;
            if (dlg.ShowDialog() == DialogResult.OK)
            {                 
                BaseImageFilter filter = new Segmentation(dlg.R, dlg.G, dlg.B);
                using (UnsafeBitmap bmpNew = filter.Execute(bmp))
                {
                } 
            }
            return;
		}

	}
}
