/*
 * Builds a black-and-white mask from a copy of the active picture and rebuilds it from that copy
 * on each threshold change, so an earlier mask never feeds into a later one. The New window button
 * hands a copy of the current mask to a fresh child window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LowLevelGraphics;

namespace ImageRecognition2.Forms
{
    /// <summary>
    /// A mask of the active picture: pixels whose luminance reaches the threshold are white, the
    /// others black. "New window" puts the mask into a picture window, where the script window's
    /// masked execution can choose it.
    /// </summary>
    public class FormMask : Form
    {
        #region Members
        private Image m_ImageSource = null;
        private Bitmap m_BitmapMask = null;
        private PictureBox pictureBox1;
        private TrackBar trackbThreshold;
        private Label lbThreshold;
        private Button cbNewWindow;
        #endregion

        #region Constructors
        public FormMask()
        {
            InitializeComponent();
            // Without an active picture the dialog opens empty; CreateMask then does nothing and
            // Mask stays null.
            if (MainFormSingleton.ActivePictureBox != null && MainFormSingleton.ActivePictureBox.BackgroundImage != null)
            {
                // A clone, so later changes to the active window's image object do not reach the
                // mask source.
                m_ImageSource = (Image)MainFormSingleton.ActivePictureBox.BackgroundImage.Clone();
                CreateMask();
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// The mask as it stands.
        /// </summary>
        public Bitmap Mask
        {
            get { return m_BitmapMask; }
        }
        #endregion

        #region Methods
        private void CreateMask()
        {
            if (m_ImageSource == null) return;
            // Each run starts from a new Bitmap of the source, so the previous mask is replaced,
            // not altered.
            UnsafeBitmap mask = new UnsafeBitmap(new Bitmap(m_ImageSource));
            int nThreshold = trackbThreshold.Value;
            for (int y = 0; y < mask.Height; y++)
            {
                for (int x = 0; x < mask.Width; x++)
                {
                    // With threshold 128, a pixel of luminance 200 turns white and one of 100
                    // turns black.
                    mask.SetPixel(x, y, ColorFunctions.GetLuminance(mask.GetPixel(x, y)) >= nThreshold ? Color.White : Color.Black);
                }
            }
            mask.Dispose();
            m_BitmapMask = mask.InternalBitmap;
            pictureBox1.Image = m_BitmapMask;
            lbThreshold.Text = nThreshold.ToString();
        }

        /// <summary>
        /// Runs on each slider change. The handler is attached after the designer sets 128, so
        /// building the form does not run it.
        /// </summary>
        private void trackbThreshold_ValueChanged(object sender, EventArgs e)
        {
            CreateMask();
        }

        private void cbNewWindow_Click(object sender, EventArgs e)
        {
            if (m_BitmapMask == null) return;
            FormChild formChild = GuiHelper.CreateNewChild();
            formChild.Text = "Mask";
            // The child window gets its own copy of the mask.
            formChild.pictureBox1.BackgroundImage = (Image)m_BitmapMask.Clone();
        }
        #endregion

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.trackbThreshold = new System.Windows.Forms.TrackBar();
            this.lbThreshold = new System.Windows.Forms.Label();
            this.cbNewWindow = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackbThreshold)).BeginInit();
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
            this.pictureBox1.Size = new System.Drawing.Size(304, 220);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // trackbThreshold
            // 
            this.trackbThreshold.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trackbThreshold.Location = new System.Drawing.Point(8, 236);
            this.trackbThreshold.Maximum = 255;
            this.trackbThreshold.Value = 128;
            this.trackbThreshold.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackbThreshold.Name = "trackbThreshold";
            this.trackbThreshold.Size = new System.Drawing.Size(180, 45);
            this.trackbThreshold.ValueChanged += new System.EventHandler(this.trackbThreshold_ValueChanged);
            // 
            // lbThreshold
            // 
            this.lbThreshold.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lbThreshold.Location = new System.Drawing.Point(192, 240);
            this.lbThreshold.Name = "lbThreshold";
            this.lbThreshold.Size = new System.Drawing.Size(36, 20);
            // 
            // cbNewWindow
            // 
            this.cbNewWindow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cbNewWindow.Location = new System.Drawing.Point(232, 236);
            this.cbNewWindow.Name = "cbNewWindow";
            this.cbNewWindow.Size = new System.Drawing.Size(80, 23);
            this.cbNewWindow.Text = "New window";
            this.cbNewWindow.Click += new System.EventHandler(this.cbNewWindow_Click);
            // 
            // FormMask
            // 
            this.ClientSize = new System.Drawing.Size(320, 272);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.trackbThreshold);
            this.Controls.Add(this.lbThreshold);
            this.Controls.Add(this.cbNewWindow);
            this.Name = "FormMask";
            this.Text = "Mask";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackbThreshold)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
