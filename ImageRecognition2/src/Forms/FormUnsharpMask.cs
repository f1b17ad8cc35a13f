/*
 * A FormInput dialog whose only control is an Amount spinner, 0 to 255, starting at 10.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ImageRecognition2.Forms
{
    /// <summary>
    /// Parameters of the unsharp mask.
    /// </summary>
    public class FormUnsharpMask : FormInput
    {
        #region Fields
        private NumericUpDown nudAmount;
        #endregion

        #region Constructors
        public FormUnsharpMask()
        {
            InitializeComponent();
        }
        #endregion

        #region Layout
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.nudAmount = AddNumericUpDown("Amount", 0, 255, 10, 0);
            AddOKCancel("FormUnsharpMask", "Unsharp mask", 50, 220);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
