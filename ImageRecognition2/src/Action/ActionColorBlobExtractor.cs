/*
 * Finds color blobs in the active picture using a 15 by 15 size and extraction arguments of 10,
 * 10, 10. It sorts the resulting rectangles with ColorRectSort and outlines each one in its own
 * color directly on the displayed bitmap.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LowLevelGraphics;
using System.Drawing;

namespace ImageRecognition2.Action
{
    public class ActionColorBlobExtractor: AbstractCommand
    {
        public ActionColorBlobExtractor()
        {
        }

        #region AbstractCommand implementation
        public override void Run(object sender, EventArgs e)
        {
            Bitmap bmp = (Bitmap)MainFormSingleton.ActivePictureBox.BackgroundImage;
            ColorBlobExtractor blobExtractor = new ColorBlobExtractor((UnsafeBitmap)bmp, new Size(15,15));
            List<ColorRect> aRect = blobExtractor.ExtractBlobs(10, 10, 10);
            aRect.Sort(new ColorRectSort());
            // Drawing goes onto the same bitmap object the picture box shows, so calling
            // Invalidate afterwards is enough to make it repaint.
            Graphics graph = Graphics.FromImage(bmp);
            foreach (ColorRect crect in aRect)
                using (Pen pen = new Pen(new SolidBrush(crect.Color)))
                {
                    graph.DrawRectangle(pen, crect.Rectangle);
                }
            
            MainFormSingleton.ActivePictureBox.Invalidate();
        }
        #endregion
    }
}
