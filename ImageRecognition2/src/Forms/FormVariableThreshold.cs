/*
 * Extends FormFilter, hides the inherited amount controls, and adds three channel track bars, a
 * Keep colors box and a formula text box as public fields that the caller reads.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ImageRecognition2.Forms
{
    /// <summary>
    /// Threshold per channel (red, green, blue sliders in the given range), "keep colours" and a
    /// formula, with a preview of the picture; the caller filters on each slider move and on OK.
    /// The inherited amount slider is not used.
    /// </summary>
    public class FormVariableThreshold : FormFilter
    {
        #region Fields
        public TrackBar trackbRed;
        public TrackBar trackbGreen;
        public TrackBar trackbBlue;
        public CheckBox chkbKeepColors;
        public TextBox textBox1;
        #endregion

        #region Constructors
        public FormVariableThreshold(Image _image, int _nMin, int _nMax)
            : base(_image, _nMin, _nMax)
        {
            // Must run before the loop below, because the track bars are created here.
            InitializeComponent();
            foreach (TrackBar trackBar in new TrackBar[] { trackbRed, trackbGreen, trackbBlue })
            {
                trackBar.Minimum = _nMin;
                trackBar.Maximum = _nMax;
                // Each slider starts at the integer midpoint; a range of 0..255 gives 127.
                trackBar.Value = (_nMin + _nMax) / 2;
            }
        }
        #endregion

        #region Layout
        /// <summary>
        /// Adds a caption label 5 pixels lower, at x 12, and the track bar itself at x 72, both to
        /// Controls; the caller keeps the returned track bar.
        /// </summary>
        private TrackBar CreateTrackBar(string _sName, string _sText, int _nY)
        {
            Label label = new Label();
            label.Location = new Point(12, _nY + 5);
            label.Size = new Size(60, 20);
            label.Text = _sText;
            this.Controls.Add(label);
            TrackBar trackBar = new TrackBar();
            trackBar.Name = _sName;
            trackBar.Location = new Point(72, _nY);
            trackBar.Size = new Size(340, 45);
            trackBar.TickStyle = TickStyle.None;
            this.Controls.Add(trackBar);
            return trackBar;
        }

        /// <summary>
        /// The three sliders stack 40 pixels apart starting at y 345, and OK and Cancel move below
        /// the formula box.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.lbAmount.Visible = false;
            this.trackbAmount.Visible = false;
            this.tbAmount.Visible = false;
            this.trackbRed = CreateTrackBar("trackbRed", "Red", 345);
            this.trackbGreen = CreateTrackBar("trackbGreen", "Green", 385);
            this.trackbBlue = CreateTrackBar("trackbBlue", "Blue", 425);
            // chkbKeepColors
            this.chkbKeepColors = new CheckBox();
            this.chkbKeepColors.Location = new Point(120, 320);
            this.chkbKeepColors.Name = "chkbKeepColors";
            this.chkbKeepColors.Size = new Size(120, 20);
            this.chkbKeepColors.Text = "Keep colors";
            // textBox1: the formula
            this.textBox1 = new TextBox();
            this.textBox1.Location = new Point(12, 470);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(400, 20);
            this.cbOK.Location = new Point(312, 500);
            this.cbCancel.Location = new Point(393, 500);
            // FormVariableThreshold
            this.ClientSize = new Size(480, 535);
            this.Controls.Add(this.chkbKeepColors);
            this.Controls.Add(this.textBox1);
            this.Name = "FormVariableThreshold";
            this.Text = "Variable threshold";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
