/*
 * A ComboBox fixed to DropDownList style, so users can only pick listed items and cannot type
 * text.
 */
namespace CustomDrawnFileDialog
{
    using System.Windows.Forms;

    internal class CustomComboBox : ComboBox
    {
        public CustomComboBox()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
        }
    }
}
