using System;
using System.Windows.Forms;
using ImageRecognition2.MouseImageTools;

namespace ImageRecognition2
{
    public partial class FormChild
    {
        #region Methods
        /// <summary>
        /// Switches the picture's active mouse tool off and, with _bActivate, makes a new tool of
        /// the given MouseImageTool type (built with the picture box) the active one.
        /// </summary>
        public void ActivateTool(Type _toolType, bool _bActivate)
        {
            MouseImageTool toolActive = MouseImageTool.GetActiveTool(pictureBox1);
            if (toolActive != null)
            {
                toolActive.Dispose();
            }
            if (_bActivate)
            {
                ((MouseImageTool)Activator.CreateInstance(_toolType, (Control)pictureBox1)).Activate();
            }
        }
        #endregion
    }
}
