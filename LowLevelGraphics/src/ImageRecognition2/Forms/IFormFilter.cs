using System.Windows.Forms;
using System.Drawing;
using LowLevelGraphics.CustomControls;

namespace ImageRecognition2.Forms
{
    /// <summary>
    /// Implemented by filter dialogs that show the original image in a selectable picture box.
    /// </summary>
    public interface IFormFilter
        {
            /// <summary>
            /// Gets or sets the img original.
            /// </summary>
            /// <value>The img original.</value>
            Image imgOriginal { get; set; }
            /// <summary>
            /// Gets the picture box.
            /// </summary>
            /// <value>The picture box.</value>
            SelectablePictureBox PictureBox { get; }
            /// <summary>
            /// Shows the dialog.
            /// </summary>
            /// <returns></returns>
            DialogResult ShowDialog();
        }	 
}
