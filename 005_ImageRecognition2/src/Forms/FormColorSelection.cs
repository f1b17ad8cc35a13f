using System.Drawing;
using System.Windows.Forms;

namespace ImageRecognition2.Forms
{
    /// <summary>
    /// Colour tolerances per channel (0..255) for the colour selection and the segmentation.
    /// </summary>
    public class FormColorSelection : Form
    {
        #region Fields
        private NumericUpDown nudR;
        private NumericUpDown nudG;
        private NumericUpDown nudB;
        private Button cbOK;
        private Button cbCancel;
        private int m_nNextY = 12;
        #endregion

        #region Constructors
        public FormColorSelection()
        {
            InitializeComponent();
        }
        #endregion

        #region Properties
        public int R
        {
            get { return (int)nudR.Value; }
            set { nudR.Value = value; }
        }

        public int G
        {
            get { return (int)nudG.Value; }
            set { nudG.Value = value; }
        }

        public int B
        {
            get { return (int)nudB.Value; }
            set { nudB.Value = value; }
        }
        #endregion

        #region Layout
        /// <summary>
        /// A labelled number input in the next row of the dialog.
        /// </summary>
        private NumericUpDown AddNumericUpDown(string _sText, decimal _dMin, decimal _dMax, decimal _dValue, int _nDecimalPlaces)
        {
            Label label = new Label();
            label.Location = new Point(12, m_nNextY + 3);
            label.Size = new Size(110, 20);
            label.Text = _sText;
            NumericUpDown numericUpDown = new NumericUpDown();
            numericUpDown.Location = new Point(125, m_nNextY);
            numericUpDown.Size = new Size(80, 20);
            numericUpDown.DecimalPlaces = _nDecimalPlaces;
            numericUpDown.Increment = _nDecimalPlaces > 0 ? 0.1m : 1m;
            numericUpDown.Minimum = _dMin;
            numericUpDown.Maximum = _dMax;
            numericUpDown.Value = _dValue;
            this.Controls.Add(label);
            this.Controls.Add(numericUpDown);
            m_nNextY += 28;
            return numericUpDown;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.nudR = AddNumericUpDown("Red", 0, 255, 10, 0);
            this.nudG = AddNumericUpDown("Green", 0, 255, 10, 0);
            this.nudB = AddNumericUpDown("Blue", 0, 255, 10, 0);
            // cbOK, cbCancel
            this.cbOK = new Button();
            this.cbOK.DialogResult = DialogResult.OK;
            this.cbOK.Location = new Point(50, m_nNextY + 8);
            this.cbOK.Name = "cbOK";
            this.cbOK.Size = new Size(75, 23);
            this.cbOK.Text = "OK";
            this.cbCancel = new Button();
            this.cbCancel.DialogResult = DialogResult.Cancel;
            this.cbCancel.Location = new Point(131, m_nNextY + 8);
            this.cbCancel.Name = "cbCancel";
            this.cbCancel.Size = new Size(75, 23);
            this.cbCancel.Text = "Cancel";
            this.Controls.Add(this.cbOK);
            this.Controls.Add(this.cbCancel);
            // FormColorSelection
            this.AcceptButton = this.cbOK;
            this.CancelButton = this.cbCancel;
            this.ClientSize = new Size(220, m_nNextY + 42);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormColorSelection";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Color selection";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
