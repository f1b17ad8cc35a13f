/*
 * Filter form whose constructor runs the FormFilter base and then the designer layout.
 */
using System.Windows.Forms;
using LowLevelGraphics;
using LowLevelGraphics.Filter;

namespace ImageRecognition2.Forms
{
    public partial class FormSampleLinePoints : FormFilter
    {  
        public FormSampleLinePoints()
            : base()
        {
            InitializeComponent();
        }
    }
}
