/*
 * One integer input in FormInput's row layout.
 */
using System.Drawing;
using System.Windows.Forms;
using ImageRecognition2.Forms;

namespace LowLevelGraphics.Forms
{
    /// <summary>
    /// Asks for the one number a filter is built with.
    /// </summary>
    public class FormParameter : FormInput
    {
        #region Fields
        private NumericUpDown nudValue;
        #endregion

        #region Constructors
        public FormParameter()
        {
            InitializeComponent();
        }
        #endregion

        #region Properties
        /// <summary>
        /// The number entered (-255..255).
        /// </summary>
        public int nValue
        {
            get { return (int)nudValue.Value; }
            // An int outside -255..255 makes the NumericUpDown setter throw.
            set { nudValue.Value = value; }
        }
        #endregion

        #region Layout
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.nudValue = AddNumericUpDown("Value", -255, 255, 0, 0);
            AddOKCancel("FormParameter", "Parameter", 50, 220);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
