/*
 * A TextBox that swallows the digit keys of the main keyboard row.
 */
namespace CustomDrawnFileDialog
{
    using System.Windows.Forms;

    public class TextBoxEx : TextBox
    {
        public TextBoxEx()
        {
        }

        public override bool PreProcessMessage(ref Message message)
        {
            if (message.Msg == 0x100)
            {
                // Returning true marks a message with id 0x100 and a WParam from Keys.D0 to
                // Keys.D9 as handled, so the digit never reaches the box. Numpad digits have other
                // Keys values and pass through.
                if ((int)message.WParam >= (int)Keys.D0 && (int)message.WParam <= (int)Keys.D9)
                    return true;
            }

            return base.PreProcessMessage(ref message);
        }
    }

}
