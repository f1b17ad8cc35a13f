/*
 * Flood-fills the active picture when the mouse button is released. The click point is mapped from
 * control to image coordinates, the current fill mode paints from there, and the picture box is
 * repainted.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LowLevelGraphics;
using LowLevelGraphics.Drawing.FloodFillModes;

namespace ImageRecognition2.MouseImageTools
{
    public class FloodFillTool :
        MouseImageTool

    {
        #region | Objektvariablen
        private AbstractFloodFill m_FloodFillMode = new FloodFillMode();
        /// <summary>
        /// Semi-transparent yellow: alpha 127, red 255, green 255, blue 0.
        /// </summary>
        private Color m_Color = Color.FromArgb(127, 255, 255, 0);
        #endregion
        #region | Konstruktoren
        public FloodFillTool(Control _control)
            : base(_control)
        {
        }
        #endregion
        #region | Properties
        public AbstractFloodFill FloodFillMode
        {
            get { return m_FloodFillMode; }
            set { m_FloodFillMode = value; }
        }
        #endregion
        #region BaseMouseMode Members

        public override void OnMouseUp(Object sender, MouseEventArgs e)
        {
            base.OnMouseUp(sender, e);
            // Works on MainFormSingleton.ActivePictureBox, which need not be the control passed to
            // the constructor.
            UnsafeBitmap unsafeBitmap = (UnsafeBitmap)MainFormSingleton.ActivePictureBox.BackgroundImage;
            Point point = ControlToImage(e.Location);
            m_FloodFillMode.Fill(unsafeBitmap, point.X, point.Y, m_Color);
            // The bitmap is unlocked before the repaint is requested.
            unsafeBitmap.UnlockImage();
            MainFormSingleton.ActivePictureBox.Invalidate();
        }
        #endregion
    }
}
