/*
 * Base class for commands. It holds a parameter list, an owner, a description and a result, and
 * takes its command name from the runtime type. Subclasses supply Run, which has the (sender,
 * EventArgs) event-handler signature so a command can be hooked to UI events directly.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CommonLib.Action
{
	public abstract class AbstractCommand : ICommand
	{
		#region Members
		protected bool					m_bUseFileDialog = false;
		protected List<IParameter>		m_aParameter = new List<IParameter>();
		private object					m_oOwner = null;
		private string					m_sDescription = string.Empty;
		protected object m_oResult = null;
		protected string m_sCommandName = string.Empty;

		#endregion
		#region Constructors/Destructor
		public AbstractCommand()
		{
			// GetType returns the most derived type, so each subclass gets its own class name
			// here, not AbstractCommand.
			string sCommandName = this.GetType().Name;

			m_sCommandName = sCommandName;
		}
		#endregion
		#region Properties
		public bool UseFileDialog
		{
			get { return m_bUseFileDialog; }
			set { m_bUseFileDialog = value; }
		}
		#endregion
		#region Implementation ICommand
		public List<IParameter> Parameters
		{
			get
			{
				return m_aParameter;
			}
			set
			{
				// Replaces the whole list, so a null value is stored as is.
				m_aParameter = value;
			}
		}
		public object Owner
		{
			get
			{
				return m_oOwner;
			}
			set
			{
				m_oOwner = value;
			}
		}
		/// <summary>
		/// Read-only to callers; only subclasses can fill it, through the protected m_oResult
		/// field.
		/// </summary>
		public object Result
		{
			get
			{
				return m_oResult;
			}
		}
		public string Description
		{
			get
			{
				return m_sDescription;
			}
			set
			{
				m_sDescription = value;
			}
		}
		public virtual string CommandName
		{
			get
			{
				return m_sCommandName;
			}
		}
		public abstract void Run(object sender, EventArgs e);
		#endregion
	}
}
