using System.Windows.Forms;

namespace ImageRecognition2.Forms
{
    /// <summary>
    /// One line of text input: the address for File > Open from URL, the filter for Filter >
    /// Execute filter.
    /// </summary>
    public partial class FormTypeCommand : Form
    {
        public FormTypeCommand()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The text typed.
        /// </summary>
        public string InputText
        {
            get { return textBox1.Text; }
        }
    }
}
