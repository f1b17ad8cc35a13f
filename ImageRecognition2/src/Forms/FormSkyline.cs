/*
 * Filter form on FormFilter; construction runs the base, then the designer setup.
 */
using System.Windows.Forms;
using LowLevelGraphics;
using ImageRecognition2.Forms;

namespace ImageRecognition2.Forms
{
    public partial class FormSkyline : FormFilter
    {
        public FormSkyline()
            : base()
        {
            InitializeComponent();
        }
    }
}
