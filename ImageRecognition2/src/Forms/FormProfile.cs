/*
 * The constructor samples the picture once, in a way chosen by the mode, into one array or, in
 * hueKreuz mode, two arrays. It unlocks the UnsafeBitmap and has DrawProfile render the arrays
 * into m_Bitmap, which the picture box shows and the Bitmap property returns. Value turns each
 * pixel into a 0..255 number for the mode. Only the hueKreuz branch fills m_aProfileCross, and
 * DrawProfile and the mouse handler both test it for null.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LowLevelGraphics;

namespace ImageRecognition2.Forms
{
    /// <summary>
    /// Shows a profile of a picture as a graph, one value 0..255 per position from left to right:
    /// LUMINANCE (brightness profile left->right) the mean luminance of each column,
    /// luminanceProfile the luminance along the middle row, hueKreuz the hue along the middle row
    /// (white) and the middle column (red). "Get picture" hands the graph to the GetPicture event.
    /// </summary>
    public class FormProfile : Form
    {
        #region Members
        private Bitmap m_Bitmap = null;
        private int[] m_aProfile = null;
        private int[] m_aProfileCross = null;
        private PictureBox pictureBox1;
        private Label lbValue;
        private Button cbGetPicture;
        #endregion

        #region Events
        /// <summary>
        /// Raised by "Get picture"; the handler reads Bitmap.
        /// </summary>
        public event EventHandler GetPicture;
        #endregion

        #region Constructors
        /// <summary>
        /// Computes the profile of the picture (its pixels are read, then unlocked).
        /// </summary>
        public FormProfile(UnsafeBitmap _bitmap, PROCESSING_MODE _processingMode)
        {
            // Must come before anything else, because pictureBox1 only exists after it and is
            // assigned at the end of the constructor.
            InitializeComponent();

            int nWidth = _bitmap.Width;
            int nHeight = _bitmap.Height;
            switch (_processingMode)
            {
                case PROCESSING_MODE.luminanceProfile:
                    m_aProfile = new int[nWidth];
                    for (int x = 0; x < nWidth; x++)
                    {
                        // Samples the middle row nHeight / 2 with integer division; a height of
                        // 101 reads row 50, a height of 1 reads row 0.
                        m_aProfile[x] = Value(_bitmap.GetPixel(x, nHeight / 2), _processingMode);
                    }
                    break;

                case PROCESSING_MODE.hueKreuz:
                    m_aProfile = new int[nWidth];
                    m_aProfileCross = new int[nHeight];
                    for (int x = 0; x < nWidth; x++)
                    {
                        m_aProfile[x] = Value(_bitmap.GetPixel(x, nHeight / 2), _processingMode);
                    }
                    for (int y = 0; y < nHeight; y++)
                    {
                        // Samples the middle column nWidth / 2, giving the vertical profile that
                        // is drawn in red.
                        m_aProfileCross[y] = Value(_bitmap.GetPixel(nWidth / 2, y), _processingMode);
                    }
                    break;

                // Every other mode, including Brightness, Saturation and Hue, lands here and
                // averages the mode's value down each column.
                default:
                    m_aProfile = new int[nWidth];
                    for (int x = 0; x < nWidth; x++)
                    {
                        float fSum = 0;
                        for (int y = 0; y < nHeight; y++)
                        {
                            fSum += Value(_bitmap.GetPixel(x, y), _processingMode);
                        }
                        // Math.Round rounds halves to even, so a column of 10 and 11 averages 10.5
                        // and stores 10.
                        m_aProfile[x] = (int)Math.Round(fSum / nHeight);
                    }
                    break;
            }
            // All GetPixel reads are finished at this point; later code works only on the profile
            // arrays and never on the bitmap again.
            _bitmap.UnlockImage();

            m_Bitmap = DrawProfile();
            pictureBox1.Image = m_Bitmap;
        }
        #endregion

        #region Properties
        /// <summary>
        /// The graph: one column per position, 256 pixels high, the value filled from the bottom.
        /// </summary>
        public Image Bitmap
        {
            get { return m_Bitmap; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// The measure of one pixel, 0..255.
        /// </summary>
        private static int Value(Color _color, PROCESSING_MODE _processingMode)
        {
            switch (_processingMode)
            {
                case PROCESSING_MODE.Brightness:
                    // GetBrightness gives 0..1, so 0.5 scales to 127.5, which rounds to 128.
                    return (int)Math.Round(_color.GetBrightness() * 255);
                case PROCESSING_MODE.Saturation:
                    return (int)Math.Round(_color.GetSaturation() * 255);
                case PROCESSING_MODE.Hue:
                case PROCESSING_MODE.hueKreuz:
                    // GetHue gives degrees from 0 up to 360, so 180 scales to 127.5, which rounds
                    // to 128.
                    return (int)Math.Round(_color.GetHue() / 360f * 255);
                default:
                    return (int)Math.Round(ColorFunctions.GetLuminance(_color));
            }
        }

        private Bitmap DrawProfile()
        {
            // The graph is as wide as the longer array, so the vertical profile of a picture
            // taller than it is wide still fits.
            int nWidth = Math.Max(m_aProfile.Length, m_aProfileCross != null ? m_aProfileCross.Length : 0);
            // Math.Max keeps the width at least 1, because a Bitmap cannot be created with zero
            // width.
            Bitmap bitmap = new Bitmap(Math.Max(1, nWidth), 256);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.Black);
                for (int x = 0; x < m_aProfile.Length; x++)
                {
                    if (m_aProfile[x] > 0)
                    {
                        // A value v fills rows 256 - v through 255, a bar v pixels high; v = 1
                        // fills only row 255. Zero values draw nothing.
                        g.DrawLine(Pens.White, x, 256 - m_aProfile[x], x, 255);
                    }
                }
                if (m_aProfileCross != null)
                {
                    for (int x = 1; x < m_aProfileCross.Length; x++)
                    {
                        // Plots a polyline at y = 255 - v, so 0 lies on the bottom row and 255 on
                        // the top; x is the picture's row index.
                        g.DrawLine(Pens.Red, x - 1, 255 - m_aProfileCross[x - 1], x, 255 - m_aProfileCross[x]);
                    }
                }
            }
            return bitmap;
        }

        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            // Maps the stretched picture box back to graph columns. A box 384 wide over a graph
            // 192 wide turns e.X = 100 into column 50. Math.Max guards a zero-width client area.
            int x = e.X * m_Bitmap.Width / Math.Max(1, pictureBox1.ClientSize.Width);
            // In hueKreuz mode the graph can be wider than m_aProfile, and positions beyond it
            // show nothing.
            if (x < 0 || x >= m_aProfile.Length) return;
            lbValue.Text = m_aProfileCross != null && x < m_aProfileCross.Length
                ? string.Format("{0}: {1} / {2}", x, m_aProfile[x], m_aProfileCross[x])
                : string.Format("{0}: {1}", x, m_aProfile[x]);
        }

        private void cbGetPicture_Click(object sender, EventArgs e)
        {
            // With no subscriber the click does nothing.
            if (GetPicture != null)
            {
                GetPicture(this, EventArgs.Empty);
            }
        }
        #endregion

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lbValue = new System.Windows.Forms.Label();
            this.cbGetPicture = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.BackColor = System.Drawing.Color.Black;
            this.pictureBox1.Location = new System.Drawing.Point(8, 8);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(384, 256);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
            // 
            // lbValue
            // 
            this.lbValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbValue.Location = new System.Drawing.Point(8, 276);
            this.lbValue.Name = "lbValue";
            this.lbValue.Size = new System.Drawing.Size(260, 20);
            // 
            // cbGetPicture
            // 
            this.cbGetPicture.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cbGetPicture.Location = new System.Drawing.Point(292, 272);
            this.cbGetPicture.Name = "cbGetPicture";
            this.cbGetPicture.Size = new System.Drawing.Size(100, 23);
            this.cbGetPicture.Text = "Get picture";
            this.cbGetPicture.Click += new System.EventHandler(this.cbGetPicture_Click);
            // 
            // FormProfile
            // 
            this.ClientSize = new System.Drawing.Size(400, 304);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lbValue);
            this.Controls.Add(this.cbGetPicture);
            this.Name = "FormProfile";
            this.Text = "Profile";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
