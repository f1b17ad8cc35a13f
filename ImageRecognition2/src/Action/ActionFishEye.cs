/*
 * Applies a fish-eye filter to the active picture, passing the parameter dialog's integer value as
 * a float level; the filter's result is disposed as soon as Execute returns.
 */
using System;
using LowLevelGraphics.Forms;
using LowLevelGraphics;
using LowLevelGraphics.Filter;

namespace ImageRecognition2.Action
{
	public class ActionFishEye: AbstractCommand
	{
		public ActionFishEye()
		{
		}

		public override void Run(object sender, EventArgs e)
		{
			FormParameter dialog = new FormParameter();
			if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
                UnsafeBitmap bmp = (UnsafeBitmap)MainFormSingleton.ActivePictureBox.BackgroundImage;
				int level = dialog.nValue;
				FishEye fisheye = new FishEye((float)level);
			
				using(UnsafeBitmap bmpNew = fisheye.Execute(bmp))
				{
				}
			}
			
		}
	}
}
