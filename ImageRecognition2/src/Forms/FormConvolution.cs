/*
 * Lays out nine weight inputs in a 3x3 grid, plus factor and offset inputs. Each read of Matrix
 * packs their current values into a new CConvMatrix.
 */
using System.Drawing;
using System.Windows.Forms;
using ImageRecognition2.Forms;

namespace LowLevelGraphics.Forms
{
    /// <summary>
    /// 3x3 convolution kernel with factor and offset; starts as the identity kernel.
    /// </summary>
    public class FormConvolution : FormInput
    {
        #region Fields
        /// <summary>
        /// The nine weights, row by row.
        /// </summary>
        private NumericUpDown[] m_aNudKernel = new NumericUpDown[9];
        private NumericUpDown nudFactor;
        private NumericUpDown nudOffset;
        #endregion

        #region Constructors
        public FormConvolution()
        {
            InitializeComponent();
        }
        #endregion

        #region Properties
        /// <summary>
        /// The kernel entered.
        /// </summary>
        public CConvMatrix Matrix
        {
            get
            {
                CConvMatrix matrix = new CConvMatrix();
                // The index order is row by row: 0..2 top, 3..5 middle, 6..8 bottom, with 4 the
                // centre pixel.
                matrix.TopLeft = (int)m_aNudKernel[0].Value;
                matrix.TopMid = (int)m_aNudKernel[1].Value;
                matrix.TopRight = (int)m_aNudKernel[2].Value;
                matrix.MidLeft = (int)m_aNudKernel[3].Value;
                matrix.Pixel = (int)m_aNudKernel[4].Value;
                matrix.MidRight = (int)m_aNudKernel[5].Value;
                matrix.BottomLeft = (int)m_aNudKernel[6].Value;
                matrix.BottomMid = (int)m_aNudKernel[7].Value;
                matrix.BottomRight = (int)m_aNudKernel[8].Value;
                // The factor input cannot go below 1, so the dialog never hands back a zero
                // factor.
                matrix.Factor = (int)nudFactor.Value;
                matrix.Offset = (int)nudOffset.Value;
                return matrix;
            }
        }
        #endregion

        #region Layout
        private NumericUpDown CreateNumericUpDown(int _nX, int _nY, int _nMin, int _nValue)
        {
            NumericUpDown numericUpDown = new NumericUpDown();
            numericUpDown.Location = new Point(_nX, _nY);
            numericUpDown.Size = new Size(55, 20);
            numericUpDown.Minimum = _nMin;
            // Every input tops out at 255; only the minimum differs: -255 for the weights and the
            // offset, 1 for the factor.
            numericUpDown.Maximum = 255;
            numericUpDown.Value = _nValue;
            this.Controls.Add(numericUpDown);
            return numericUpDown;
        }

        /// <summary>
        /// Input i sits at column i % 3 and row i / 3, on a 62 by 28 pixel pitch; for i = 5 that is
        /// (136, 40). m_nNextY is set to 157, below the offset input at y 128, before AddOKCancel
        /// runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            for (int i = 0; i < 9; i++)
            {
                m_aNudKernel[i] = CreateNumericUpDown(12 + (i % 3) * 62, 12 + (i / 3) * 28, -255, i == 4 ? 1 : 0);
            }
            Label lbFactor = new Label();
            lbFactor.Location = new Point(12, 103);
            lbFactor.Size = new Size(50, 20);
            lbFactor.Text = "Factor";
            this.Controls.Add(lbFactor);
            this.nudFactor = CreateNumericUpDown(74, 100, 1, 1);
            Label lbOffset = new Label();
            lbOffset.Location = new Point(12, 131);
            lbOffset.Size = new Size(50, 20);
            lbOffset.Text = "Offset";
            this.Controls.Add(lbOffset);
            this.nudOffset = CreateNumericUpDown(74, 128, -255, 0);
            m_nNextY = 157;
            AddOKCancel("FormConvolution", "Convolution 3x3", 34, 210);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
