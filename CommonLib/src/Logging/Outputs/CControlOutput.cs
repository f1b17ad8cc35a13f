using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace CommonLib.Logging.Outputs
{
	/// <summary>
	/// This Outputclass writes in a control (of form).
	/// </summary>
	public class CControlOutput : COutput
	{
		/// <summary>
		/// The control to write into.
		/// </summary>
		private Control m_Control = null;

		/// <summary>
		/// If the output handles threading.
		/// </summary>
		private bool m_bIsThreadSafe = true;

		/// <summary>
		/// Creates a new ControlOutput on a given Control.
		/// </summary>
		/// <param name="control">The control to write into.</param>
		public CControlOutput(Control control)
		{
			m_Control = control;
		}

		/// <summary>
		/// Writes a message into the Control.
		/// </summary>
		/// <param name="_sText">The message.</param>
		/// <returns>False if the control is not created yet, true otherwise.</returns>
		public override bool Write(string _sText)
		{
			// The default path marshals the write to the control's UI thread; with IsThreadSafe
			// false the text is set directly on the calling thread.
			if (m_bIsThreadSafe)
			{
				// Invoke needs a window handle, so a write before the control is created returns
				// false and the text is dropped.
				if (m_Control.Created)
				{
					// Invoke blocks the calling thread until the UI thread has appended the text.
					m_Control.Invoke(new MethodInvoker(delegate { 
						try 
						{
							m_Control.Text += _sText;
						}
						catch(ObjectDisposedException ode)
						{
							Debug.WriteLine(ode.ToString());
						}
						catch(Exception e)
						{
							Debug.WriteLine(e.ToString());
						}
					} ));
					
				}
				else
					return false;
			}
			else
				AddControlText(_sText);
			return true;
		}

		/// <summary>
		/// Add's text to the Output.
		/// </summary>
		public void AddControlText(string _sText)
		{
			// Touches the control directly, so call it only on the thread that owns the control.
			m_Control.Text += _sText;
		}

		public bool IsThreadSafe
		{
			get { return m_bIsThreadSafe; }
			set { m_bIsThreadSafe = value; }
		}

	}
}
