/*
 * Adds a contrast slider under the inherited filter dialog's preview, renames the amount slider to
 * Brightness and moves OK and Cancel below the new row.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ImageRecognition2.Forms
{
    /// <summary>
    /// Brightness (the inherited amount slider, -100..100) and contrast (-128..127) with a preview
    /// of the picture; the caller filters on each slider move and on OK.
    /// </summary>
    public class FormBrightnessContrast : FormFilter
    {
        #region Fields
        public TrackBar tracbkContrast;
        private Label lbContrast;
        #endregion

        #region Constructors
        public FormBrightnessContrast(Image _image)
            : base(_image, -100, 100)
        {
            InitializeComponent();
            // Both sliders open at 0, the no-change position.
            trackbAmount.Value = 0;
        }
        #endregion

        #region Layout
        private void InitializeComponent()
        {
            this.tracbkContrast = new TrackBar();
            this.lbContrast = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.tracbkContrast)).BeginInit();
            this.SuspendLayout();
            this.lbAmount.Text = "Brightness";
            // lbContrast
            this.lbContrast.Location = new Point(12, 395);
            this.lbContrast.Name = "lbContrast";
            this.lbContrast.Size = new Size(60, 20);
            this.lbContrast.Text = "Contrast";
            // tracbkContrast
            this.tracbkContrast.Location = new Point(72, 390);
            this.tracbkContrast.Name = "tracbkContrast";
            this.tracbkContrast.Size = new Size(280, 45);
            this.tracbkContrast.Minimum = -128;
            this.tracbkContrast.Maximum = 127;
            this.tracbkContrast.Value = 0;
            this.tracbkContrast.TickStyle = TickStyle.None;
            this.cbOK.Location = new Point(312, 440);
            this.cbCancel.Location = new Point(393, 440);
            // FormBrightnessContrast
            this.ClientSize = new Size(480, 475);
            this.Controls.Add(this.lbContrast);
            this.Controls.Add(this.tracbkContrast);
            this.Name = "FormBrightnessContrast";
            this.Text = "Brightness / Contrast";
            ((System.ComponentModel.ISupportInitialize)(this.tracbkContrast)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
