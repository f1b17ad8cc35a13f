/*
 * Three tolerance inputs, one per colour channel, are built by the inherited row helper and read
 * or preset through R, G and B.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ImageRecognition2.Forms
{
    /// <summary>
    /// Colour tolerances per channel (0..255) for the colour selection and the segmentation.
    /// </summary>
    public class FormColorSelection : FormInput
    {
        #region Fields
        private NumericUpDown nudR;
        private NumericUpDown nudG;
        private NumericUpDown nudB;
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
            // A value outside the input's range makes NumericUpDown throw
            // ArgumentOutOfRangeException rather than clamp.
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
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.nudR = AddNumericUpDown("Red", 0, 255, 10, 0);
            this.nudG = AddNumericUpDown("Green", 0, 255, 10, 0);
            this.nudB = AddNumericUpDown("Blue", 0, 255, 10, 0);
            AddOKCancel("FormColorSelection", "Color selection", 50, 220);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
