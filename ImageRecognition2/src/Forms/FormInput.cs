/*
 * Lays out input dialogs from code. Each AddNumericUpDown call puts a label and a number box in
 * the next row and moves a shared row cursor down. AddOKCancel, called last, places the buttons
 * under the last row and sizes the dialog to fit. Derived dialogs call these from their own
 * InitializeComponent, between SuspendLayout and ResumeLayout.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ImageRecognition2.Forms
{
    /// <summary>
    /// Base of the small input dialogs of the actions: labelled number inputs row by row, then OK and Cancel.
    /// </summary>
    public class FormInput : Form
    {
        #region Fields
        protected Button cbOK;
        protected Button cbCancel;
        /// <summary>
        /// Top of the next row; it grows by 28 per row and decides where the buttons go and how
        /// tall the dialog is.
        /// </summary>
        protected int m_nNextY = 12;
        #endregion

        #region Layout
        /// <summary>
        /// A labelled number input in the next row of the dialog.
        /// </summary>
        protected NumericUpDown AddNumericUpDown(string _sText, decimal _dMin, decimal _dMax, decimal _dValue, int _nDecimalPlaces)
        {
            Label label = new Label();
            // The label sits 3 px lower so its text lines up with the number box.
            label.Location = new Point(12, m_nNextY + 3);
            label.Size = new Size(110, 20);
            label.Text = _sText;
            NumericUpDown numericUpDown = new NumericUpDown();
            numericUpDown.Location = new Point(125, m_nNextY);
            numericUpDown.Size = new Size(80, 20);
            numericUpDown.DecimalPlaces = _nDecimalPlaces;
            // With decimal places the arrows step by 0.1, otherwise by 1.
            numericUpDown.Increment = _nDecimalPlaces > 0 ? 0.1m : 1m;
            numericUpDown.Minimum = _dMin;
            numericUpDown.Maximum = _dMax;
            // Value is set after Minimum and Maximum so it is checked against the new range; a
            // value outside it makes NumericUpDown throw.
            numericUpDown.Value = _dValue;
            this.Controls.Add(label);
            this.Controls.Add(numericUpDown);
            m_nNextY += 28;
            return numericUpDown;
        }

        /// <summary>
        /// OK and Cancel below the last row, and the dialog's frame, size, name and title.
        /// </summary>
        protected void AddOKCancel(string _sName, string _sText, int _nButtonX, int _nWidth)
        {
            this.cbOK = new Button();
            this.cbOK.DialogResult = DialogResult.OK;
            // With one row m_nNextY is 40, so the buttons sit at y 48 and the client height is 82.
            this.cbOK.Location = new Point(_nButtonX, m_nNextY + 8);
            this.cbOK.Name = "cbOK";
            this.cbOK.Size = new Size(75, 23);
            this.cbOK.Text = "OK";
            this.cbCancel = new Button();
            this.cbCancel.DialogResult = DialogResult.Cancel;
            // 81 is the button width of 75 plus a 6 px gap.
            this.cbCancel.Location = new Point(_nButtonX + 81, m_nNextY + 8);
            this.cbCancel.Name = "cbCancel";
            this.cbCancel.Size = new Size(75, 23);
            this.cbCancel.Text = "Cancel";
            this.Controls.Add(this.cbOK);
            this.Controls.Add(this.cbCancel);
            this.AcceptButton = this.cbOK;
            this.CancelButton = this.cbCancel;
            this.ClientSize = new Size(_nWidth, m_nNextY + 42);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = _sName;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = _sText;
        }
        #endregion
    }
}
