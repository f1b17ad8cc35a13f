/*
 * Restores the active picture with an Impainter, optionally guided by a reference picture chosen
 * from the open child windows, then shows the restored bitmap.
 */
using System;
using System.Drawing;
using LowLevelGraphics;
using LowLevelGraphics.Extractors;
using LowLevelGraphics.CustomControls;
using ImageRecognition2.Forms;
using System.Windows.Forms;

namespace ImageRecognition2.Action
{
    public class ActionImpainter: AbstractCommand
    {
        public ActionImpainter()
        {
        }

        public override void Run(object sender, EventArgs e)
        {
            Image bmpOriginal = MainFormSingleton
                .ActivePictureBox
                .BackgroundImage;

            FormChildList dialog = new FormChildList();
            // Cancelling the dialog or choosing no item leaves the picture untouched.
            if (dialog.ShowDialog() != DialogResult.OK) return;
            if (dialog.FormItem == null) return;

            Image bmpReference = dialog.FormItem.Form.pictureBox1.BackgroundImage;
            // This is a reference comparison: passing the same Image object in both roles is
            // rejected, but two separate copies that look identical would pass.
            if (bmpReference == bmpOriginal)
            {
                MessageBox.Show("Please choose different pictures", "Result");
                return;
            }

            // Restore works on UnsafeBitmap wrappers; the original wrapper's InternalBitmap is
            // what the picture box shows at the end.
            UnsafeBitmap bmpOriginal2 = (UnsafeBitmap)bmpOriginal;
            UnsafeBitmap bmpReference2 = (UnsafeBitmap)bmpReference;

            Impainter painter = new Impainter();
            if (bmpReference2 != null)
            {
                painter.Restore(bmpOriginal2, bmpReference2);
            }
            else
            {
                painter.Restore(bmpOriginal2);
            }
            // Disposed only when there is a reference picture, as the branch above allows none.
            if (bmpReference2 != null) bmpReference2.Dispose();

            bmpOriginal2.Dispose();
            // The picture box is given the bitmap behind the restored wrapper and then invalidated
            // so it repaints.
            MainFormSingleton.ActivePictureBox.BackgroundImage = bmpOriginal2.InternalBitmap;
            MainFormSingleton.ActivePictureBox.Invalidate();
            return;
        }
    }
}
