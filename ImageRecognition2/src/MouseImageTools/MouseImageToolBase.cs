using System;
using System.Drawing;
using System.Windows.Forms;

namespace ImageRecognition2.MouseImageTools
{
    /// <summary>
    /// Base of the mouse tools: gets the mouse and paint events of the control it works on
    /// (MouseImageTool.Activate hooks them) and draws reversible frames on the screen.
    /// </summary>
    public abstract class MouseImageToolBase : IDisposable
    {
        #region Fields
        protected Control m_Control = null;
        #endregion

        #region Constructors
        public MouseImageToolBase(Control _control)
        {
            m_Control = _control;
        }
        #endregion

        #region Properties
        /// <summary>
        /// The control the tool works on.
        /// </summary>
        public Control Control
        {
            get { return m_Control; }
        }
        #endregion

        #region Mouse and paint events
        public virtual void OnMouseDown(object sender, MouseEventArgs e)
        {
        }

        public virtual void OnMouseUp(object sender, MouseEventArgs e)
        {
        }

        public virtual void OnMouseMove(object sender, MouseEventArgs e)
        {
        }

        public virtual void OnPaint(object sender, PaintEventArgs e)
        {
        }
        #endregion

        #region Methods
        /// <summary>
        /// Draws (or, drawn a second time, erases) the frame between two client points of the
        /// control, and returns it in screen coordinates.
        /// </summary>
        protected Rectangle DrawReversibleRectangle(Point _pt1, Point _pt2, Color _color, FrameStyle _frameStyle)
        {
            Point pt1 = m_Control.PointToScreen(_pt1);
            Point pt2 = m_Control.PointToScreen(_pt2);
            Rectangle rectangle = Rectangle.FromLTRB(Math.Min(pt1.X, pt2.X), Math.Min(pt1.Y, pt2.Y), Math.Max(pt1.X, pt2.X), Math.Max(pt1.Y, pt2.Y));
            ControlPaint.DrawReversibleFrame(rectangle, _color, _frameStyle);
            return rectangle;
        }

        public virtual void Dispose()
        {
        }
        #endregion
    }
}
