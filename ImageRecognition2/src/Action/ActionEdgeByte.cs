/*
 * Applies a filter type chosen at construction to the active picture, passing the parameter
 * dialog's value as the single byte argument to that type's constructor.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using LowLevelGraphics;
using LowLevelGraphics.Filter;
using LowLevelGraphics.Forms;

namespace ImageRecognition2.Action
{
    public class ActionEdgeByte: AbstractCommand
    {
        public ActionEdgeByte(Type _type)
        {
            m_Type = _type;
        }

        public override void Run(object sender, EventArgs e)
        {
            FormParameter dialog = new FormParameter();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Create the result picture
                Bitmap bitmap = (Bitmap)MainFormSingleton.ActivePictureBox.BackgroundImage;
                // The value is cast to byte, so m_Type needs a public constructor that takes one
                // byte, and values wrap around: for example, 300 becomes 44.
                object[] args = new object[] { (byte)dialog.nValue };
                IFilter filter = (IFilter)Activator.CreateInstance(m_Type, args);
                using (UnsafeBitmap bmpNew = filter.Execute(bitmap))
                {
                }                
            }
        }
        private Type m_Type = typeof(void);
    }
}
