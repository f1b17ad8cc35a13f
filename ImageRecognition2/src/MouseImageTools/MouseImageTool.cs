using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LowLevelGraphics.CustomControls;

namespace ImageRecognition2.MouseImageTools
{
    /// <summary>
    /// A mouse tool of a picture box. Activate makes it the one tool of its control: the
    /// control's mouse and paint events go to it, and the tool active before is switched off.
    /// </summary>
    public abstract class MouseImageTool : MouseImageToolBase
    {
        #region Fields
        /// <summary>
        /// The active tool of each control.
        /// </summary>
        private static Dictionary<Control, MouseImageTool> m_aActiveTool = new Dictionary<Control, MouseImageTool>();
        protected string m_sName = string.Empty;
        #endregion

        #region Constructors
        public MouseImageTool(Control _control)
            : base(_control)
        {
        }
        #endregion

        #region Properties
        public string Name
        {
            get { return m_sName; }
        }

        /// <summary>
        /// The active tool of the control, or null.
        /// </summary>
        public static MouseImageTool GetActiveTool(Control _control)
        {
            MouseImageTool tool = null;
            m_aActiveTool.TryGetValue(_control, out tool);
            return tool;
        }
        #endregion

        #region Methods
        /// <summary>
        /// The tool's name is its type name.
        /// </summary>
        protected void InitName()
        {
            m_sName = GetType().Name;
        }

        /// <summary>
        /// Makes this the active tool of its control.
        /// </summary>
        public void Activate()
        {
            MouseImageTool toolActive = GetActiveTool(m_Control);
            if (toolActive != null)
            {
                toolActive.Dispose();
            }
            m_aActiveTool[m_Control] = this;
            m_Control.MouseDown += OnMouseDown;
            m_Control.MouseUp += OnMouseUp;
            m_Control.MouseMove += OnMouseMove;
            m_Control.Paint += OnPaint;
        }

        /// <summary>
        /// Switches the tool off: the control's events no longer reach it.
        /// </summary>
        public override void Dispose()
        {
            m_Control.MouseDown -= OnMouseDown;
            m_Control.MouseUp -= OnMouseUp;
            m_Control.MouseMove -= OnMouseMove;
            m_Control.Paint -= OnPaint;
            if (GetActiveTool(m_Control) == this)
            {
                m_aActiveTool.Remove(m_Control);
            }
        }

        /// <summary>
        /// The pixel of the control's background image under a client point, as the picture box
        /// lays the image out (None, Tile, Center, Stretch or Zoom, times the SelectablePictureBox
        /// zoom).
        /// </summary>
        protected Point ControlToImage(Point _point)
        {
            Image image = m_Control.BackgroundImage;
            if (image == null)
            {
                return _point;
            }
            SelectablePictureBox pictureBox = m_Control as SelectablePictureBox;
            float fZoom = pictureBox != null && pictureBox.Zoom > 0 ? pictureBox.Zoom : 1.0f;
            float x = _point.X / fZoom;
            float y = _point.Y / fZoom;
            Size szClient = m_Control.ClientSize;
            switch (m_Control.BackgroundImageLayout)
            {
                case ImageLayout.Center:
                    x -= (szClient.Width - image.Width) / 2;
                    y -= (szClient.Height - image.Height) / 2;
                    break;
                case ImageLayout.Stretch:
                    x = x * image.Width / szClient.Width;
                    y = y * image.Height / szClient.Height;
                    break;
                case ImageLayout.Zoom:
                    float fScale = Math.Min((float)szClient.Width / image.Width, (float)szClient.Height / image.Height);
                    x = (x - (szClient.Width - image.Width * fScale) / 2) / fScale;
                    y = (y - (szClient.Height - image.Height * fScale) / 2) / fScale;
                    break;
                case ImageLayout.Tile:
                    x = x % image.Width;
                    y = y % image.Height;
                    break;
            }
            return new Point((int)x, (int)y);
        }
        #endregion
    }
}
