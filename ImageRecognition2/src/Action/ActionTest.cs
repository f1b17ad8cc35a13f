/*
 * Batch run over the top-level jpg files of a fixed folder. Each image is read, shrunk to a
 * quarter of its width and height, passed through FastSegmentation and scanned for rectangles.
 * Depending on the returned ratio, the file is copied into one of two output folders, and the
 * image is shown in the picture box given at construction.
 */
using System;
using System.Drawing;
using LowLevelGraphics;
using LowLevelGraphics.Filter;
using System.Collections.Generic;
using LowLevelGraphics.CustomControls;
using System.IO;
using System.Windows.Forms;

namespace ImageRecognition2.Action
{
    public class ActionTest: AbstractCommand
    {      
        public ActionTest(SelectablePictureBox _pictureBox)
        {           
            m_PictureBox1 = _pictureBox;
        }

        public override void Run(object sender, EventArgs e)
        {
            string[] arrFiles = Directory.GetFiles(@"g:\temp\ebooks\wbl\gallery", "*.jpg", SearchOption.TopDirectoryOnly);
            string sResult = string.Empty;
            BinaryCoder bc = new BinaryCoder();
            foreach (string sFile in arrFiles)
            {
                // GetAsImage decodes names ending in _coded and reads other jpg files as they are.
                Image bmp = bc.GetAsImage(sFile);
                Bitmap bmpTemp = (Bitmap)bmp;
                // Uses integer division: a 1023 by 767 image becomes 255 by 191.
                Size size = new Size(bmpTemp.Size.Width / 4, bmpTemp.Size.Height / 4);
                bmpTemp = BitmapFunctions.Resize(bmpTemp, size);

                FastSegmentation fastSeg = new FastSegmentation(FASTSEGMENTATION_MODE.Segmentate, 3);
                fastSeg.Execute(bmpTemp);
           
                // Invoke marshals the update onto the control's thread, so Run may be called from
                // another thread; Update forces an immediate repaint instead of waiting for the
                // message loop.
                m_PictureBox1.Invoke(new MethodInvoker(delegate() {
                    m_PictureBox1.BackgroundImage = bmpTemp;
                    m_PictureBox1.Invalidate();
                    m_PictureBox1.Update();
                }));
                
                float fBWRatio = 0;

                if (bmpTemp == null)
                    continue;
                List<ColorRect> aRectangle = ImageFilters.FindBRectangles2(bmpTemp, out fBWRatio);
                Graphics graph = Graphics.FromImage(bmpTemp);
                // Any positive ratio counts as a wide belt; a zero or negative ratio sends the
                // file to the other folder.
                if (fBWRatio > 0F)
                {
                    sResult = "Result: Wide belt found";

                    string sCopyFile = @"c:\temp\Wide belt\" + Path.GetFileName(sFile);
                    // A file already present in the target folder is not copied again, so reruns
                    // do not make File.Copy throw on existing copies.
                    if (!File.Exists(sCopyFile))
                        File.Copy(sFile, sCopyFile);
                }
                else
                { 
                    sResult = "NO BELT!";

                    string sCopyFile = @"c:\temp\No Wide belt\" + Path.GetFileName(sFile);
                    if (!File.Exists(sCopyFile))
                        File.Copy(sFile, sCopyFile);

                    Font fnt = new Font("Arial", 35, FontStyle.Bold);
                    // The text is centered horizontally by subtracting half its measured width
                    // from the image's center.
                    graph.DrawString(sResult, fnt, 
                        new SolidBrush(Color.Red),
                        (bmpTemp.Width / 2) - (graph.MeasureString(sResult, fnt).Width / 2),
                        bmpTemp.Height/2);
                    fnt.Dispose();                
                }
                // Each rectangle is filled with its own color at alpha 127, so the picture stays
                // half visible underneath.
                foreach (ColorRect crect in aRectangle)
                    graph.FillRectangle(new SolidBrush(Color.FromArgb(127, crect.Color)), crect.Rectangle);

                aRectangle.Clear();
                m_PictureBox1.Invoke(new MethodInvoker(delegate()
                {
                    m_PictureBox1.BackgroundImage = bmpTemp;
                    m_PictureBox1.Invalidate();
                    m_PictureBox1.Update();
                }));
                graph.Dispose();
                bmp.Dispose();
            }
        }

        SelectablePictureBox m_PictureBox1 = null;
    }
}
