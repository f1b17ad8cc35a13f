/*
 * Screenshot dialog. Capture copies the primary screen into a new bitmap and shows it. The Capture
 * button first hides the dialog and waits, so that neither the dialog itself nor its hiding shows
 * up in the picture.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace LowLevelGraphics.ImageAcquiring
{
    /// <summary>
    /// Takes a screenshot of the whole screen (the dialog hides itself meanwhile, after the given
    /// delay) and shows it; OK hands it over as Screenshot.
    /// </summary>
    public class FormScreenshot : Form
    {
        #region Members
        private Image m_Screenshot = null;
        private PictureBox pictureBox1;
        private Label lbDelay;
        private NumericUpDown nudDelay;
        private Button cbCapture;
        private Button cbOK;
        private Button cbCancel;
        #endregion

        #region Constructors
        public FormScreenshot()
        {
            InitializeComponent();
        }
        #endregion

        #region Properties
        /// <summary>
        /// The screenshot taken, null before "Capture".
        /// </summary>
        public Image Screenshot
        {
            get { return m_Screenshot; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Copies the primary screen into a new bitmap.
        /// </summary>
        public void Capture()
        {
            // Only the primary screen is captured; other monitors are left out.
            Rectangle rectScreen = Screen.PrimaryScreen.Bounds;
            Bitmap bitmap = new Bitmap(rectScreen.Width, rectScreen.Height);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                // Copies from the screen's own origin to the bitmap's corner 0,0.
                g.CopyFromScreen(rectScreen.Location, Point.Empty, rectScreen.Size);
            }
            m_Screenshot = bitmap;
            pictureBox1.Image = m_Screenshot;
        }

        private void cbCapture_Click(object sender, EventArgs e)
        {
            Hide();
            // Lets the hide be processed and repainted before the wait.
            Application.DoEvents();
            // 200 ms plus the chosen delay; for example, 3 s gives 3200 ms. The UI does not
            // respond during this wait.
            Thread.Sleep(200 + (int)nudDelay.Value * 1000);
            Capture();
            Show();
        }
        #endregion

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lbDelay = new System.Windows.Forms.Label();
            this.nudDelay = new System.Windows.Forms.NumericUpDown();
            this.cbCapture = new System.Windows.Forms.Button();
            this.cbOK = new System.Windows.Forms.Button();
            this.cbCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDelay)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.Location = new System.Drawing.Point(8, 8);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(384, 240);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // lbDelay
            // 
            this.lbDelay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbDelay.Location = new System.Drawing.Point(8, 260);
            this.lbDelay.Name = "lbDelay";
            this.lbDelay.Size = new System.Drawing.Size(60, 20);
            this.lbDelay.Text = "Delay (s)";
            // 
            // nudDelay
            // 
            this.nudDelay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.nudDelay.Location = new System.Drawing.Point(70, 258);
            this.nudDelay.Maximum = 30;
            this.nudDelay.Name = "nudDelay";
            this.nudDelay.Size = new System.Drawing.Size(44, 20);
            // 
            // cbCapture
            // 
            this.cbCapture.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbCapture.Location = new System.Drawing.Point(122, 256);
            this.cbCapture.Name = "cbCapture";
            this.cbCapture.Size = new System.Drawing.Size(75, 23);
            this.cbCapture.Text = "Capture";
            this.cbCapture.Click += new System.EventHandler(this.cbCapture_Click);
            // 
            // cbOK
            // 
            this.cbOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cbOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cbOK.Location = new System.Drawing.Point(236, 256);
            this.cbOK.Name = "cbOK";
            this.cbOK.Size = new System.Drawing.Size(75, 23);
            this.cbOK.Text = "OK";
            // 
            // cbCancel
            // 
            this.cbCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cbCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cbCancel.Location = new System.Drawing.Point(317, 256);
            this.cbCancel.Name = "cbCancel";
            this.cbCancel.Size = new System.Drawing.Size(75, 23);
            this.cbCancel.Text = "Cancel";
            // 
            // FormScreenshot
            // 
            this.AcceptButton = this.cbOK;
            this.CancelButton = this.cbCancel;
            this.ClientSize = new System.Drawing.Size(400, 288);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lbDelay);
            this.Controls.Add(this.nudDelay);
            this.Controls.Add(this.cbCapture);
            this.Controls.Add(this.cbOK);
            this.Controls.Add(this.cbCancel);
            this.Name = "FormScreenshot";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Screenshot";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDelay)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
