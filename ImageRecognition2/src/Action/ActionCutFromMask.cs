/*
 * Masks the active picture with another open picture. The user picks a second child window, and a
 * two-source per-pixel filter keeps each pixel of the active image where the second image is white
 * and blacks it out elsewhere. The result is then shown in the active picture box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ImageRecognition2.Forms;
using LowLevelGraphics;
using LowLevelGraphics.Filter;

namespace ImageRecognition2.Action
{
    public class ActionCutFromMask : AbstractCommand
    {
        /// <summary>
        /// A mask pixel that is exactly white keeps color1. Any other mask color, even near-white,
        /// yields black.
        /// </summary>
        private static PerPixelFilter.PerPixelFilterDelegateTwoSources myFilterDelegate
                            = new PerPixelFilter.PerPixelFilterDelegateTwoSources(
                                delegate(System.Drawing.Color color1, System.Drawing.Color color2)
                                { return color2 != Definitions.White ? Definitions.Black : color1; });
        public ActionCutFromMask()
        {
        }

        #region AbstractCommand Members

        public override void Run(object sender, EventArgs e)
        {
            Image imageTemp1 = MainFormSingleton.ActivePictureBox.BackgroundImage;
            FormChildList formChildList = new FormChildList();
            if (formChildList.ShowDialog() == DialogResult.OK)
            {
                FormItem formItem = formChildList.FormItem;
                if (formItem == null) return;
                Image imageTemp2 = formItem.Form.pictureBox1.BackgroundImage;
                // Using the same Image object as both sources is refused, because the image would
                // then act as its own mask.
                if (imageTemp2 == imageTemp1)
                {
                    MessageBox.Show("Please choose different pictures", "Result");
                    return;
                }
                UnsafeBitmap unsafeBitmap1 = (UnsafeBitmap)imageTemp1;
                UnsafeBitmap unsafeBitmap2 = (UnsafeBitmap)imageTemp2;
                PerPixelFilter myFilter = new PerPixelFilter(myFilterDelegate);
                myFilter.Process(unsafeBitmap1, unsafeBitmap2);
                unsafeBitmap2.Dispose();
                unsafeBitmap1.Dispose();
                // The displayed result is read from the first bitmap's InternalBitmap after both
                // wrappers are disposed, and Invalidate forces the repaint.
                MainFormSingleton.ActivePictureBox.BackgroundImage = unsafeBitmap1.InternalBitmap;
                MainFormSingleton.ActivePictureBox.Invalidate();
            }
        }
        #endregion
    }
}
