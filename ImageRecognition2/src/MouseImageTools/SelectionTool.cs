/*
 * Mouse tool that forwards each mouse event first to the base tool and then to a Selector bound to
 * the same control; painting goes to the Selector only.
 */
using System.Windows.Forms;

namespace ImageRecognition2.MouseImageTools
{
    public class SelectionTool: MouseImageTool
    {
        public SelectionTool(Control _control): base(_control)
        {
            // m_Selector is still null while InitName runs.
            InitName();
            m_Selector = new Selector(_control);
        }

        public override void OnMouseUp(object sender, MouseEventArgs e)
        {
            base.OnMouseUp(sender, e);
            m_Selector.OnMouseUp(sender, e);
        }
        public override void OnMouseDown(object sender, MouseEventArgs e)
        {
            base.OnMouseDown(sender, e);
            m_Selector.OnMouseDown(sender, e);
        }
		public override void OnMouseMove(object sender, MouseEventArgs e) 
		{
            base.OnMouseMove(sender, e);
            m_Selector.OnMouseMove(sender, e);
		}

        /// <summary>
        /// Unlike the mouse handlers, this does not call the base painting.
        /// </summary>
        public override void OnPaint(object sender, PaintEventArgs e) { m_Selector.OnPaint(sender, e); }

        private Selector m_Selector = null;
    }
}
