/*
 * A filter window derived from FormFilter, titled Optical Flow.
 */
using System.Windows.Forms;

namespace ImageRecognition2.Forms
{
    public partial class FormOpticalFlow : FormFilter
    {
        public FormOpticalFlow()
        {
            InitializeComponent();
        }

    }
}
