/*
 * Runs a barcode filter on the active picture: a threshold dialog supplies the threshold and a
 * threshold-only flag, and the filter's result is wrapped in a using block, so it is disposed as
 * soon as Execute returns.
 */
using System;
using System.Windows.Forms;
using ImageRecognition2.Forms;
using LowLevelGraphics;
using LowLevelGraphics.Filter;

namespace ImageRecognition2.Action
{
	/// <summary>
	/// Summary description for ActionBarcode.
	/// </summary>
	public class ActionBarcode: AbstractCommand
	{
		public ActionBarcode()
		{
		}

		/// <summary>
		/// Copy constructor that carries over only the picture box field.
		/// </summary>
		internal ActionBarcode(ActionBarcode _actionBarcode)
		{
            m_PictureBox = _actionBarcode.m_PictureBox;
		}

		public override void Run(object sender, EventArgs e)
		{
			FormThresholdInput dialog = new FormThresholdInput();
			if(dialog.ShowDialog() == DialogResult.OK)
			{
                System.Drawing.Bitmap bmp = (System.Drawing.Bitmap)MainFormSingleton.ActivePictureBox.BackgroundImage;
				BarcodeFilter filter = new BarcodeFilter(dialog.Threshold, 
					dialog.ThresholdOnly);

                using (UnsafeBitmap bmpNew = filter.Execute(bmp))
				{
				}			
			}
		}

        private PictureBox m_PictureBox = null;
	}
}
