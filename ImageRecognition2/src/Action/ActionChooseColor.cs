/*
 * Shows a shared color-selection dialog and, when it closes with OK, walks every pixel of the
 * given picture box's background image row by row. Each pixel for which ColorFunctions.IsInRange
 * returns false with the fixed bounds passed is painted black. The dialog's own settings are not
 * read in this loop.
 */
using System;
using System.Drawing;
using LowLevelGraphics;
using System.Windows.Forms;
using ImageRecognition2.Forms;

namespace ImageRecognition2.Action
{
    public class ActionChooseColor : AbstractCommand
    {
        private PictureBox m_PictureBox = null;

        /// <summary>
        /// Static, so one dialog instance and whatever state it keeps are shared by every
        /// ActionChooseColor and reused on each run.
        /// </summary>
        private static FormColorSelection formColorSelection = new FormColorSelection();
        public static FormColorSelection FormColorSelection
        {
            get
            {
                return formColorSelection;
            }
        }

        public ActionChooseColor(PictureBox _pictureBox)
        {
            m_PictureBox = _pictureBox;
        }

        public override void Run(object sender, EventArgs e)
        {
            if (formColorSelection.ShowDialog() == DialogResult.OK)
            {
                UnsafeBitmap bitmap = (UnsafeBitmap) m_PictureBox.BackgroundImage;
                for (int i = 0; i < bitmap.Height; i++)
                {
                    for (int j = 0; j < bitmap.Width; j++)
                    {
                        Color color = bitmap.GetPixel(j, i);
                        if (!ColorFunctions.IsInRange(color, 106, 200, 200, 255, 255, 255))
                        {
                            bitmap.SetPixel(j, i, Color.Black);
                        }
                    }
                }

                bitmap.Dispose();
            }
        }
    }
}
