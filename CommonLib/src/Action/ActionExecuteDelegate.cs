/*
 * Wraps a delegate as a command whose Run calls it with the sender and event arguments when it is
 * an ExecuteAction, and otherwise invokes it dynamically.
 */
using System;

namespace CommonLib.Action
{
    public class ActionExecuteDelegate : AbstractCommand
    {
        protected Delegate m_Delegate = null;
        public ActionExecuteDelegate(Delegate _delegate)
        {
            m_Delegate = _delegate;
        }
        public ActionExecuteDelegate(ExecuteAction _executation)
        {
            m_Delegate = _executation;
        }

        public Delegate Delegate
        {
            get { return m_Delegate; }
            set { m_Delegate = value; }
        }

        public override void Run(object sender, EventArgs e)
        {
            ExecuteAction execute = m_Delegate as ExecuteAction;
            // Any other delegate type is invoked with no arguments, so it must take no parameters
            // or DynamicInvoke throws.
            if (execute != null)
                execute(sender, e);
            else
                m_Delegate.DynamicInvoke();
        }
    }
}
