/*
 * Shows the add-noise dialog and returns on either result; the command itself changes no picture.
 */
using System;
using System.Windows.Forms;
using ImageRecognition2.Forms;
using LowLevelGraphics;
using LowLevelGraphics.Extractors;

namespace ImageRecognition2.Action
{
	public class ActionNoise: AbstractCommand
	{
		public ActionNoise()
		{
		}

		public override void Run(object sender, EventArgs e)
		{
			FormAddNoise dialog = new FormAddNoise();
			if(dialog.ShowDialog() == DialogResult.OK)
			{
				return;
			}
		}
	}
}
