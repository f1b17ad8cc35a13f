/*
 * Displays a copy of the picture at full size in a scrolling panel and reports the pixel under the
 * mouse, read from the bitmap that was passed in.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ImageRecognition2.Forms
{
    /// <summary>
    /// Shows a picture at its own size; the pixel under the mouse is shown with its position,
    /// its A, R, G, B values and as a colour swatch (Extractors > Pixelscanner).
    /// </summary>
    public class FormPixelScanner : Form
    {
        #region Members
        private Bitmap m_Bitmap = null;
        private Panel panel1;
        private PictureBox pictureBox1;
        private Label lbPixel;
        private Panel panelColor;
        private Button cbClose;
        #endregion

        #region Constructors
        public FormPixelScanner(Bitmap _bitmap)
        {
            InitializeComponent();
            m_Bitmap = _bitmap;
            // A 32-bit copy: Mono does not draw a 24-bit picture at its own size.
            pictureBox1.Image = new Bitmap(m_Bitmap);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Shows the pixel at the given picture position.
        /// </summary>
        public void ShowPixel(int _x, int _y)
        {
            // Positions outside the bitmap are ignored, and the last shown pixel stays on screen.
            if (_x < 0 || _y < 0 || _x >= m_Bitmap.Width || _y >= m_Bitmap.Height) return;
            Color color = m_Bitmap.GetPixel(_x, _y);
            lbPixel.Text = string.Format("X: {0} Y: {1}  A: {2} R: {3} G: {4} B: {5}", _x, _y, color.A, color.R, color.G, color.B);
            // Alpha is forced to 255 so a transparent pixel still shows its colour in the swatch.
            panelColor.BackColor = Color.FromArgb(255, color);
        }

        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            // The picture box is AutoSize at the panel's origin, so mouse coordinates are pixel
            // coordinates even when the panel is scrolled.
            ShowPixel(e.X, e.Y);
        }
        #endregion

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lbPixel = new System.Windows.Forms.Label();
            this.panelColor = new System.Windows.Forms.Panel();
            this.cbClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(464, 320);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
            // 
            // lbPixel
            // 
            this.lbPixel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbPixel.Location = new System.Drawing.Point(40, 340);
            this.lbPixel.Name = "lbPixel";
            this.lbPixel.Size = new System.Drawing.Size(320, 20);
            // 
            // panelColor
            // 
            this.panelColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panelColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelColor.Location = new System.Drawing.Point(8, 336);
            this.panelColor.Name = "panelColor";
            this.panelColor.Size = new System.Drawing.Size(24, 24);
            // 
            // cbClose
            // 
            this.cbClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cbClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cbClose.Location = new System.Drawing.Point(397, 336);
            this.cbClose.Name = "cbClose";
            this.cbClose.Size = new System.Drawing.Size(75, 23);
            this.cbClose.Text = "Close";
            // 
            // FormPixelScanner
            // 
            this.CancelButton = this.cbClose;
            this.ClientSize = new System.Drawing.Size(480, 368);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelColor);
            this.Controls.Add(this.lbPixel);
            this.Controls.Add(this.cbClose);
            this.Name = "FormPixelScanner";
            this.Text = "Pixelscanner";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
