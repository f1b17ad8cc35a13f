/*
 * Applies EdgeDetectConvolution to the active picture's background image. It uses the convolution
 * type fixed at construction and a Byte value taken from FormParameter, only when that dialog
 * closes with OK.
 */
using System;
using System.Windows.Forms;
using LowLevelGraphics.Filter;
using LowLevelGraphics.Forms;

namespace ImageRecognition2.Action
{
    public class ActionEdge : AbstractCommand
    {
        #region | Objektvariablen
        protected PictureBox m_PictureBox = null;
        /// <summary>
        /// Starts at -1 and is always replaced by the constructor argument, which selects the
        /// EdgeDetectConvolution variant.
        /// </summary>
        private Int16 m_shType = -1;
        #endregion
        #region | Konstruktoren
        public ActionEdge(Int16 _shType)
        {
            m_shType = _shType;
        }
        #endregion
        #region | AbstractCommand Members

        public override void Run(object sender, EventArgs e)
        {
            FormParameter formParameter = new FormParameter();
            if (formParameter.ShowDialog() == DialogResult.OK)
            {
                System.Drawing.Bitmap temp = (System.Drawing.Bitmap)MainFormSingleton.ActivePictureBox.BackgroundImage;
                // The returned UnsafeBitmap is disposed right after Execute.
                using (LowLevelGraphics.UnsafeBitmap temp2 = (new EdgeDetectConvolution(m_shType, (Byte)formParameter.nValue)).Execute(temp))
                {
                }
            }
        }
        #endregion
    }
}
