/*
 * Code-behind for a brightness-adjustment dialog built on FormFilter, whose controls are created
 * by InitializeComponent in the designer half of this partial class. The image constructor passes
 * the image together with 0 and 100 to FormFilter before building the controls; the parameterless
 * one only builds them. The private fields here are controls that InitializeComponent places in a
 * Manual group and an Automatic group. The Manual group holds a brightness number box, R, G and B
 * labels and a mode radio button. The Automatic group holds noise-threshold controls and three
 * mode radio buttons.
 */
using System.Drawing;
using System.Windows.Forms;
using ImageRecognition2;
using LowLevelGraphics;
using LowLevelGraphics.Filter;

namespace ImageRecognition2.Forms
{
    public partial class FormAdjustBrightness : FormFilter
    {
        public FormAdjustBrightness()
        {
            InitializeComponent();
        }

        public FormAdjustBrightness( Image _image )
            : base( _image, 0, 100 )
        {
            // The base constructor runs first, so FormFilter already has the image before these
            // controls are created.
            InitializeComponent();
        }

        #region Fields: private System.Windows.Forms.GroupBox gbManual;
        /// <summary>
        /// Holds the lock checkbox, the R, G and B labels and the R and B trackbars, while the G
        /// trackbar is added directly to the form. All three brightness trackbars range from -255
        /// to 255.
        /// </summary>
        private System.Windows.Forms.GroupBox gbManual;
        #endregion

        #region Fields: private System.Windows.Forms.NumericUpDown nudBrightness;
        private System.Windows.Forms.NumericUpDown nudBrightness;
        #endregion

        #region Fields: private System.Windows.Forms.Label lbBrightness;
        private System.Windows.Forms.Label lbBrightness;
        #endregion

        #region Fields: private System.Windows.Forms.GroupBox gbAutomatic;
        private System.Windows.Forms.GroupBox gbAutomatic;
        #endregion

        #region Fields: private System.Windows.Forms.RadioButton radAutoAdjust;
        private System.Windows.Forms.RadioButton radAutoAdjust;
        #endregion

        #region Fields: private System.Windows.Forms.NumericUpDown nudNoiseThreshold;
        private System.Windows.Forms.NumericUpDown nudNoiseThreshold;
        #endregion

        #region Fields: private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton2;
        #endregion

        #region Fields: private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton1;
        #endregion

        #region Fields: private System.Windows.Forms.TrackBar trackbNoiseThreshold;
        private System.Windows.Forms.TrackBar trackbNoiseThreshold;
        #endregion

        #region Fields: private System.Windows.Forms.Label lbNoiseThreshold;
        private System.Windows.Forms.Label lbNoiseThreshold;
        #endregion

        #region Fields: private System.Windows.Forms.RadioButton radManual;
        private System.Windows.Forms.RadioButton radManual;
        #endregion

        #region Fields: private System.Windows.Forms.Label lbB;
        private System.Windows.Forms.Label lbB;
        #endregion

        #region Fields: private System.Windows.Forms.Label lbG;
        private System.Windows.Forms.Label lbG;
        #endregion

        #region Fields: private System.Windows.Forms.Label lbR;
        private System.Windows.Forms.Label lbR;
        #endregion
    }
}
