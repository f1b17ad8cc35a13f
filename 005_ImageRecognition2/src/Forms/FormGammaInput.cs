using System.Drawing;
using System.Windows.Forms;

namespace LowLevelGraphics.Forms
{
    /// <summary>
    /// Gamma of each channel (0.1..5, 1 leaves the channel as it is).
    /// </summary>
    public class FormGammaInput : Form
    {
        #region Fields
        private NumericUpDown nudRed;
        private NumericUpDown nudGreen;
        private NumericUpDown nudBlue;
        private Button cbOK;
        private Button cbCancel;
        private int m_nNextY = 12;
        #endregion

        #region Constructors
        public FormGammaInput()
        {
            InitializeComponent();
        }
        #endregion

        #region Properties
        public double red
        {
            get { return (double)nudRed.Value; }
            set { nudRed.Value = (decimal)value; }
        }

        public double green
        {
            get { return (double)nudGreen.Value; }
            set { nudGreen.Value = (decimal)value; }
        }

        public double blue
        {
            get { return (double)nudBlue.Value; }
            set { nudBlue.Value = (decimal)value; }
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
            this.nudRed = AddNumericUpDown("Red", 0.1m, 5, 1, 2);
            this.nudGreen = AddNumericUpDown("Green", 0.1m, 5, 1, 2);
            this.nudBlue = AddNumericUpDown("Blue", 0.1m, 5, 1, 2);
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
            // FormGammaInput
            this.AcceptButton = this.cbOK;
            this.CancelButton = this.cbCancel;
            this.ClientSize = new Size(220, m_nNextY + 42);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormGammaInput";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Gamma";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
