/*
 * Every 200 ms a timer captures the whole desktop, reads the pixel under the mouse cursor and
 * repaints the entire form in that color. The timer is disposed when the form closes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace LowLevelGraphics
{
    public class Form1 : Form
    {
        Color cl;
        public Form1()
        {

            this.DoubleBuffered = true;
            Timer tUpdate = new Timer { Interval = 200 };
            tUpdate.Tick += tUpdate_Tick;
            tUpdate.Start();
            this.FormClosed += delegate { tUpdate.Dispose(); };
        }

        private void tUpdate_Tick(object sender, EventArgs e)
        {


            Bitmap bmp = Core.GetDesktop();
            cl = bmp.GetPixel(Cursor.Position.X, Cursor.Position.Y);
            this.Refresh();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(cl);
        }
    }
}
