/*
 * Dialog laying out two sources, each with layer and channel combo boxes and an invert check box,
 * plus a blending group with a combo box, opacity text box and mask check box, a result combo box
 * and a preview check box. Only the controls are built; nothing shown fills the combo boxes or
 * reads their values.
 */
using System.Windows.Forms;

namespace ImageRecognition2.Forms
{
    public partial class FormCalculations : Form 
    {
        // Private fields
        private GroupBox groupBoxSource1;
        private ComboBox cobChannel1;
        private ComboBox cobLayer1;
        private GroupBox groupBox1;
        private ComboBox cobChannel2;
        private ComboBox cobLayer2;
        private Label lbChannel1;
        private Label lbLayer1;
        private CheckBox chkbInvert1;
        private Label lbChannel2;
        private CheckBox checkBox1;
        private Label lbLayer2;
        private GroupBox groupBoxBlending;
        private Label lbOpacity;
        private ComboBox comboBox2;
        private CheckBox chkbMask;
        private TextBox tbOpacity;
        private ComboBox comboBox1;
        private Label lbResult;
        private CheckBox chkbPreview;
      


        public FormCalculations()
        {
            InitializeComponent();     
        }
    }
}
