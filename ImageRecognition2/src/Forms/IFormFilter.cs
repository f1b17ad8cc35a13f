/*
 * Dialogs that keep an original image, expose a selectable picture box and can be shown modally.
 */
using System.Drawing;
using System.Windows.Forms;
using LowLevelGraphics.CustomControls;

namespace ImageRecognition2.Forms
{
    public interface IFormFilter
    {
        Image imgOriginal { get; set; }
        SelectablePictureBox PictureBox { get; }
        DialogResult ShowDialog();
    }
   
}
