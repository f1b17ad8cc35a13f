/*
 * Runs a stored delegate on the active picture wrapped in an UnsafeBitmap. When the delegate
 * returns an UnsafeBitmap, its internal bitmap is shown in the picture box; a null or differently
 * typed result is only reported to debug output.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using LowLevelGraphics;

namespace ImageRecognition2.Action
{
    public class ActionExecuteDelegate : AbstractCommand
    {
        public ActionExecuteDelegate(Delegate _delegate)
        {
            m_Delegate = _delegate;
        }

        public ActionExecuteDelegate(ExecuteAction _executation)
        {
            m_Delegate = _executation;
        }

        public System.Delegate Delegate { get { return m_Delegate; } set { m_Delegate = value; } }

        public override void Run(object _sender, EventArgs _e)
        {
            Bitmap bmp = (Bitmap)MainFormSingleton.ActivePictureBox.BackgroundImage;
            // DynamicInvoke binds the argument at run time, so the stored delegate must take
            // exactly one parameter that accepts an UnsafeBitmap, or the call throws.
            UnsafeBitmap bmpNew = m_Delegate.DynamicInvoke(new UnsafeBitmap(bmp)) as UnsafeBitmap;

            if (bmpNew != null)
            {
                bmpNew.Dispose();
                MainFormSingleton.ActivePictureBox.BackgroundImage = bmpNew.InternalBitmap;
                MainFormSingleton.ActivePictureBox.Invalidate();
            }
            else
            {
                Debug.WriteLine("UnsafeBitmap as return type expected, but was NULL");
            }
        }
        protected Delegate m_Delegate = null;
    }
}
