/*
 * Samples pixel colours from the picture box that was active when this window opened. The
 * constructor hooks that box's MouseClick. The handler turns the click position into picture
 * coordinates and hands them to AddSample, which reads the pixel and appends a row. Closing the
 * window unhooks the handler. Switching to another picture window later does not move the hook.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LowLevelGraphics.CustomControls;

namespace ImageRecognition2.Forms
{
    /// <summary>
    /// Colour samples: while the window is open, each click into the active picture adds the
    /// colour of the clicked pixel to the list (swatch and A, R, G, B values).
    /// </summary>
    public class FormColorSample : Form
    {
        #region Members
        private SelectablePictureBox m_PictureBox = null;
        private ListView listView1;
        private ColumnHeader columnHeaderPosition;
        private ColumnHeader columnHeaderColor;
        private Button cbClear;
        #endregion

        #region Constructors
        public FormColorSample()
        {
            InitializeComponent();
            // Read once; with no active picture, the window opens but never receives clicks.
            m_PictureBox = MainFormSingleton.ActivePictureBox;
            if (m_PictureBox != null)
            {
                m_PictureBox.MouseClick += new MouseEventHandler(pictureBox_MouseClick);
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Adds the colour of the picture pixel at the given picture position.
        /// </summary>
        public void AddSample(int _x, int _y)
        {
            Bitmap bitmap = m_PictureBox.BackgroundImage as Bitmap;
            // Clicks beside the drawn picture map outside the bitmap and are dropped here, as are
            // images that are not a Bitmap.
            if (bitmap == null || _x < 0 || _y < 0 || _x >= bitmap.Width || _y >= bitmap.Height) return;
            Color color = bitmap.GetPixel(_x, _y);
            ListViewItem item = new ListViewItem(new string[]
            {
                string.Format("{0}, {1}", _x, _y),
                string.Format("A: {0} R: {1} G: {2} B: {3}", color.A, color.R, color.G, color.B)
            });
            item.UseItemStyleForSubItems = false;
            // The swatch is drawn opaque so that half-transparent colours stay visible; the text
            // turns black on light colours and white on dark ones.
            item.SubItems[0].BackColor = Color.FromArgb(255, color);
            item.SubItems[0].ForeColor = color.GetBrightness() > 0.5f ? Color.Black : Color.White;
            listView1.Items.Add(item);
        }

        /// <summary>
        /// Maps the click from the picture box (picture zoomed into the box, centred) to the
        /// picture's pixel.
        /// </summary>
        private void pictureBox_MouseClick(object sender, MouseEventArgs e)
        {
            Image image = m_PictureBox.BackgroundImage;
            if (image == null) return;
            Size sizeClient = m_PictureBox.ClientSize;
            float fScale = 1.0f;
            if (m_PictureBox.BackgroundImageLayout == ImageLayout.Zoom)
            {
                // Zoom fits the whole picture, so the smaller ratio wins. Example: box 400x300,
                // picture 800x400 gives scale min(0.5, 0.75) = 0.5 and a drawn size of 400x200;
                // offset Y is (300-200)/2 = 50, so a click at (100, 150) gives pixel (200, 200).
                fScale = Math.Min((float)sizeClient.Width / image.Width, (float)sizeClient.Height / image.Height);
            }
            // Center keeps scale 1 but is centred; every other layout is treated as unscaled at
            // the top-left corner.
            float fOffsetX = m_PictureBox.BackgroundImageLayout == ImageLayout.Zoom || m_PictureBox.BackgroundImageLayout == ImageLayout.Center
                ? (sizeClient.Width - image.Width * fScale) / 2 : 0;
            float fOffsetY = m_PictureBox.BackgroundImageLayout == ImageLayout.Zoom || m_PictureBox.BackgroundImageLayout == ImageLayout.Center
                ? (sizeClient.Height - image.Height * fScale) / 2 : 0;
            AddSample((int)((e.X - fOffsetX) / fScale), (int)((e.Y - fOffsetY) / fScale));
        }

        private void cbClear_Click(object sender, EventArgs e)
        {
            listView1.Items.Clear();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (m_PictureBox != null)
            {
                // Unhooking keeps the picture box from calling into a closed window; a new
                // delegate for the same method and target removes the one added.
                m_PictureBox.MouseClick -= new MouseEventHandler(pictureBox_MouseClick);
            }
            base.OnFormClosed(e);
        }
        #endregion

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeaderPosition = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderColor = new System.Windows.Forms.ColumnHeader();
            this.cbClear = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderPosition,
            this.columnHeaderColor});
            this.listView1.Location = new System.Drawing.Point(8, 8);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(304, 200);
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderPosition
            // 
            this.columnHeaderPosition.Text = "Position";
            this.columnHeaderPosition.Width = 80;
            // 
            // columnHeaderColor
            // 
            this.columnHeaderColor.Text = "Colour";
            this.columnHeaderColor.Width = 200;
            // 
            // cbClear
            // 
            this.cbClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cbClear.Location = new System.Drawing.Point(237, 216);
            this.cbClear.Name = "cbClear";
            this.cbClear.Size = new System.Drawing.Size(75, 23);
            this.cbClear.Text = "Clear";
            this.cbClear.Click += new System.EventHandler(this.cbClear_Click);
            // 
            // FormColorSample
            // 
            this.ClientSize = new System.Drawing.Size(320, 248);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.cbClear);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "FormColorSample";
            this.Text = "Colour samples (click into the picture)";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
