/*
 * A preview dialog base that keeps the unfiltered picture, mirrors the amount slider into a text
 * box and back, maps a zoom slider onto the picture box, and swaps preview and original when the
 * preview box is toggled. The picture box's BackgroundImage is the state the handlers share. The
 * caller writes previews there, and the preview check box saves that picture into m_ImagePreview
 * and later puts it back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LowLevelGraphics.CustomControls;

namespace ImageRecognition2.Forms
{
    /// <summary>
    /// Base preview dialog of the filters: the picture in a zoomable picture box, an amount slider
    /// with its value in a text box, a zoom slider with a "100%" button, a preview check box and
    /// OK/Cancel. The caller filters a copy of imgOriginal on each slider move and shows it in
    /// pictureBox1; only on OK does it filter the real picture. Derived dialogs (their designers)
    /// move, resize or hide these controls and add their own.
    /// </summary>
    public class FormFilter : Form, IFormFilter
    {
        #region Fields
        /// <summary>
        /// Backing field of imgOriginal; it holds the same Image object that is handed in, not a
        /// copy.
        /// </summary>
        protected Image m_ImageOriginal = null;
        /// <summary>
        /// The preview shown before the preview check box was cleared.
        /// </summary>
        protected Image m_ImagePreview = null;

        /// <summary>
        /// Public so the caller can show previews and derived dialogs can move, resize or hide the
        /// controls.
        /// </summary>
        public SelectablePictureBox pictureBox1;
        public TrackBar trackbAmount;
        public TrackBar trackbZoomSlider;
        public CheckBox chkbPreview;
        public Button cbOK;
        public Button cbCancel;
        public Button cb100Percent;
        public Label lbAmount;
        public TextBox tbAmount;
        #endregion

        #region Constructors
        public FormFilter()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows _image; the amount slider runs from _nMin to _nMax.
        /// </summary>
        public FormFilter(Image _image, int _nMin, int _nMax)
            : this()
        {
            // Minimum and Maximum are set before Value so that _nMin is in range. Moving Value to
            // _nMin raises ValueChanged, which writes it into tbAmount. When _nMin is 0 the value
            // does not change, and the designer's "0" already matches.
            trackbAmount.Minimum = _nMin;
            trackbAmount.Maximum = _nMax;
            trackbAmount.Value = _nMin;
            imgOriginal = _image;
        }
        #endregion

        #region Properties
        /// <summary>
        /// The unfiltered picture; setting it also shows it.
        /// </summary>
        public Image imgOriginal
        {
            get { return m_ImageOriginal; }
            set
            {
                m_ImageOriginal = value;
                pictureBox1.BackgroundImage = value;
            }
        }

        public SelectablePictureBox PictureBox
        {
            get { return pictureBox1; }
        }
        #endregion

        #region Events
        private void trackbAmount_ValueChanged(object sender, EventArgs e)
        {
            tbAmount.Text = trackbAmount.Value.ToString();
        }

        /// <summary>
        /// Enter in the text box moves the amount slider to the typed value.
        /// </summary>
        private void tbAmount_KeyDown(object sender, KeyEventArgs e)
        {
            int nValue = 0;
            if (e.KeyCode == Keys.Enter && int.TryParse(tbAmount.Text, out nValue))
            {
                // The typed value is clamped to the slider's range: with 0..100, typing 250 gives
                // 100 and -5 gives 0. ValueChanged then writes the clamped value back into the
                // text box. If it equals the current value, no event fires and the typed text
                // stays.
                trackbAmount.Value = Math.Max(trackbAmount.Minimum, Math.Min(trackbAmount.Maximum, nValue));
                e.SuppressKeyPress = true;
            }
        }

        private void trackbZoomSlider_Scroll(object sender, EventArgs e)
        {
            // Slider positions 1..40 become zoom 0.1..4.0; position 25 gives 2.5.
            pictureBox1.Zoom = trackbZoomSlider.Value / 10f;
        }

        private void cb100Percent_Click(object sender, EventArgs e)
        {
            // Setting Value in code does not raise Scroll, so the zoom is set here as well.
            trackbZoomSlider.Value = 10;
            pictureBox1.Zoom = 1.0f;
        }

        /// <summary>
        /// Without preview the original is shown; checking it again shows the last preview.
        /// </summary>
        private void chkbPreview_CheckedChanged(object sender, EventArgs e)
        {
            if (chkbPreview.Checked)
            {
                if (m_ImagePreview != null) pictureBox1.BackgroundImage = m_ImagePreview;
            }
            else
            {
                // Whatever is on screen is kept as the preview, so checking the box again brings
                // back the last filtered picture.
                m_ImagePreview = pictureBox1.BackgroundImage;
                pictureBox1.BackgroundImage = m_ImageOriginal;
            }
        }
        #endregion

        #region Layout
        /// <summary>
        /// chkbPreview.Checked is set before its handler is attached, so building the dialog does
        /// not swap pictures.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBox1 = new SelectablePictureBox();
            this.trackbAmount = new TrackBar();
            this.trackbZoomSlider = new TrackBar();
            this.chkbPreview = new CheckBox();
            this.cbOK = new Button();
            this.cbCancel = new Button();
            this.cb100Percent = new Button();
            this.lbAmount = new Label();
            this.tbAmount = new TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackbAmount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackbZoomSlider)).BeginInit();
            this.SuspendLayout();
            // pictureBox1
            this.pictureBox1.Location = new Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(400, 300);
            this.pictureBox1.BackgroundImageLayout = ImageLayout.Zoom;
            this.pictureBox1.BorderStyle = BorderStyle.FixedSingle;
            // trackbZoomSlider: 1..40 tenths of the picture size
            this.trackbZoomSlider.Location = new Point(420, 12);
            this.trackbZoomSlider.Name = "trackbZoomSlider";
            this.trackbZoomSlider.Orientation = Orientation.Vertical;
            this.trackbZoomSlider.Minimum = 1;
            this.trackbZoomSlider.Maximum = 40;
            this.trackbZoomSlider.Value = 10;
            this.trackbZoomSlider.TickFrequency = 5;
            this.trackbZoomSlider.Size = new Size(45, 250);
            this.trackbZoomSlider.Scroll += new EventHandler(this.trackbZoomSlider_Scroll);
            // cb100Percent
            this.cb100Percent.Location = new Point(418, 268);
            this.cb100Percent.Name = "cb100Percent";
            this.cb100Percent.Size = new Size(50, 23);
            this.cb100Percent.Text = "100%";
            this.cb100Percent.Click += new EventHandler(this.cb100Percent_Click);
            // chkbPreview
            this.chkbPreview.Location = new Point(12, 320);
            this.chkbPreview.Name = "chkbPreview";
            this.chkbPreview.Size = new Size(100, 20);
            this.chkbPreview.Text = "Preview";
            this.chkbPreview.Checked = true;
            this.chkbPreview.CheckedChanged += new EventHandler(this.chkbPreview_CheckedChanged);
            // lbAmount
            this.lbAmount.Location = new Point(12, 350);
            this.lbAmount.Name = "lbAmount";
            this.lbAmount.Size = new Size(60, 20);
            this.lbAmount.Text = "Amount";
            // trackbAmount
            this.trackbAmount.Location = new Point(72, 345);
            this.trackbAmount.Name = "trackbAmount";
            this.trackbAmount.Size = new Size(280, 45);
            this.trackbAmount.TickStyle = TickStyle.None;
            this.trackbAmount.ValueChanged += new EventHandler(this.trackbAmount_ValueChanged);
            // tbAmount
            this.tbAmount.Location = new Point(360, 348);
            this.tbAmount.Name = "tbAmount";
            this.tbAmount.Size = new Size(52, 20);
            this.tbAmount.Text = "0";
            this.tbAmount.KeyDown += new KeyEventHandler(this.tbAmount_KeyDown);
            // cbOK
            this.cbOK.DialogResult = DialogResult.OK;
            this.cbOK.Location = new Point(312, 395);
            this.cbOK.Name = "cbOK";
            this.cbOK.Size = new Size(75, 23);
            this.cbOK.Text = "OK";
            // cbCancel
            this.cbCancel.DialogResult = DialogResult.Cancel;
            this.cbCancel.Location = new Point(393, 395);
            this.cbCancel.Name = "cbCancel";
            this.cbCancel.Size = new Size(75, 23);
            this.cbCancel.Text = "Cancel";
            // FormFilter
            this.AcceptButton = this.cbOK;
            this.CancelButton = this.cbCancel;
            this.ClientSize = new Size(480, 430);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.trackbZoomSlider);
            this.Controls.Add(this.cb100Percent);
            this.Controls.Add(this.chkbPreview);
            this.Controls.Add(this.lbAmount);
            this.Controls.Add(this.trackbAmount);
            this.Controls.Add(this.tbAmount);
            this.Controls.Add(this.cbOK);
            this.Controls.Add(this.cbCancel);
            this.Name = "FormFilter";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Filter";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackbAmount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackbZoomSlider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
