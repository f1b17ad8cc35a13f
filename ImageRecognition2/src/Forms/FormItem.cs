/*
 * Wraps a child form for list display: ToString forwards to the form, so a list shows whatever the
 * form's ToString returns, and Form gives back the wrapped child.
 */
using System.Windows.Forms;

namespace ImageRecognition2.Forms
{
    public class FormItem
    {
        public FormItem(FormChild _formChild)
        {
            formChild = _formChild;
        }

        public override string ToString()
        {
            return formChild.ToString();
        }
        public FormChild Form
        {
            get { return formChild; }
            set { formChild = value; }
        }
        private FormChild formChild = null;
    }
}
