/*
 * A command that wraps a delegate and, on Run, calls it with the sender and event arguments.
 */
using System;

namespace CommonLib.Action
{
	public class ActionExecuteNonFilterDelegate : AbstractCommand
	{
		protected Delegate m_Delegate = null;

		public ActionExecuteNonFilterDelegate(Delegate _delegate)
		{
			m_Delegate = _delegate;
		}
		public ActionExecuteNonFilterDelegate(ExecuteAction _executeAction)
		{
			m_Delegate = _executeAction;
		}
		public Delegate Delegate
		{
			get { return m_Delegate; }
			set { m_Delegate = value; }
		}

		#region Implementation AbstractCommand
		public override void Run(object sender, EventArgs e)
		{
			// DynamicInvoke binds late, so a delegate whose parameters do not accept (object,
			// EventArgs) fails only here, at run time.
			m_Delegate.DynamicInvoke( new object[] { sender, e });
		}
		#endregion
	}
}
