/*
 * Wraps any delegate as a command and calls it late-bound with the command's sender and event
 * arguments.
 */
using System;
using LowLevelGraphics.Filter;

namespace ImageRecognition2.Action
{
    public class ActionExecuteNonFilterDelegate : 
        AbstractCommand
    {
        #region | Objektvariablen
        protected Delegate m_Delegate = null;
        #endregion
        #region | Konstruktoren
        public ActionExecuteNonFilterDelegate(Delegate _delegate)
        {
            m_Delegate = _delegate;
        }

        public ActionExecuteNonFilterDelegate(ExecuteAction _executeAction)
        {
            m_Delegate = _executeAction;

        }
        #endregion
        #region | Properties
        public Delegate Delegate
        {
            get { return m_Delegate; }
            set { m_Delegate = value; }
        }
        #endregion
        #region AbstractCommand Members
        public override void  Run(Object sender, EventArgs e)
        {
            // DynamicInvoke needs a target that takes two parameters compatible with Object and
            // EventArgs. Exceptions thrown inside the target arrive wrapped in
            // TargetInvocationException.
            m_Delegate.DynamicInvoke(new Object[]{sender, e});
        }
		#endregion
    }
}
