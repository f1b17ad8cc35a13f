/*
 * Three gamma inputs stacked by FormInput's row layout, read and written as doubles.
 */
using System.Drawing;
using System.Windows.Forms;
using ImageRecognition2.Forms;

namespace LowLevelGraphics.Forms
{
    /// <summary>
    /// Gamma of each channel (0.1..5, 1 leaves the channel as it is).
    /// </summary>
    public class FormGammaInput : FormInput
    {
        #region Fields
        private NumericUpDown nudRed;
        private NumericUpDown nudGreen;
        private NumericUpDown nudBlue;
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
            // The double is cast to decimal; a value outside 0.1..5 makes the NumericUpDown setter
            // throw.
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
        /// Three rows move the row cursor from 12 to 96, so OK and Cancel sit at y 104 and the
        /// client area is 220 by 138.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.nudRed = AddNumericUpDown("Red", 0.1m, 5, 1, 2);
            this.nudGreen = AddNumericUpDown("Green", 0.1m, 5, 1, 2);
            this.nudBlue = AddNumericUpDown("Blue", 0.1m, 5, 1, 2);
            AddOKCancel("FormGammaInput", "Gamma", 50, 220);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
