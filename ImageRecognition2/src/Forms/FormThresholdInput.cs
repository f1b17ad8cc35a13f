/*
 * A FormInput dialog with a threshold spinner from 0 to 255, starting at 128, and a check box; the
 * properties read and write these controls directly.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ImageRecognition2.Forms
{
    /// <summary>
    /// Threshold input of the barcode filter: the threshold (0..255) and whether only the threshold is applied.
    /// </summary>
    public class FormThresholdInput : FormInput
    {
        #region Fields
        private NumericUpDown nudThreshold;
        private CheckBox chkbThresholdOnly;
        #endregion

        #region Constructors
        public FormThresholdInput()
        {
            InitializeComponent();
        }
        #endregion

        #region Properties
        public int Threshold
        {
            get { return (int)nudThreshold.Value; }
            // A value outside the spinner's Minimum..Maximum makes NumericUpDown throw.
            set { nudThreshold.Value = value; }
        }

        public bool ThresholdOnly
        {
            get { return chkbThresholdOnly.Checked; }
            set { chkbThresholdOnly.Checked = value; }
        }
        #endregion

        #region Layout
        /// <summary>
        /// The check box takes the row at m_nNextY, and the row counter then advances by 28 before
        /// AddOKCancel is called.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.nudThreshold = AddNumericUpDown("Threshold", 0, 255, 128, 0);
            this.chkbThresholdOnly = new CheckBox();
            this.chkbThresholdOnly.Location = new Point(12, m_nNextY);
            this.chkbThresholdOnly.Size = new Size(190, 20);
            this.chkbThresholdOnly.Text = "Threshold only";
            this.Controls.Add(this.chkbThresholdOnly);
            m_nNextY += 28;
            AddOKCancel("FormThresholdInput", "Barcode threshold", 50, 220);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
