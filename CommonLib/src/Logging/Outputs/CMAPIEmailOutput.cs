/*
 * Log output that emails each written text through CMapi. Recipients and attachments are
 * registered on the CMapi instance beforehand, either through the constructor's params list or
 * through AddRecipient and AddAttachment. Write logs on, sends with the stored Subject and the
 * written text as the body, and then logs off. The Text property is stored, but Write does not use
 * it.
 */
using System;

using CommonLib.Networking.MAPI;
using CommonLib.Logging;
using System.Diagnostics;

namespace CommonLib.Logging.Outputs
{
	/// <summary>
	/// MAPI Mail Output Class.
	/// </summary>
	public class CMAPIEmailOutput : COutput
	{
		#region Members
		private bool			m_bSendAutomatically;
		private string			m_sSubject;
		private string			m_sText;
		private CMapi			m_Mapi;
		#endregion
		#region Constructors
		public CMAPIEmailOutput()
		{
			m_Mapi		= new CMapi();
			m_sSubject	= string.Empty;
			m_sText		= string.Empty;
			m_bSendAutomatically = false;
		}
		public CMAPIEmailOutput(string _sSubject, string _sText, params CRecipient[] _aRecipient)
		{
			m_Mapi		= new CMapi();
			m_sSubject	= string.Empty;
			m_sText		= string.Empty;

			Subject		= _sSubject;
			Text		= _sText;
			m_bSendAutomatically = false;

			foreach (CRecipient _currRec in _aRecipient)
			{
				// Each recipient's BCC flag goes into the same third argument that AddRecipient
				// fills from its _bCC parameter.
				m_Mapi.AddRecipient(_currRec.Name, _currRec.Address, _currRec.BCC);
			}
		}
		#endregion
		#region Members
		public CMapi Mapi
		{
			get { return m_Mapi; }
		}
		/// <summary>
		/// Passed straight to CMapi.Send as its third argument.
		/// </summary>
		public bool SendAutomatically
		{
			get { return m_bSendAutomatically; }
			set { m_bSendAutomatically = value; }
		}
		public string Subject
		{
			get { return m_sSubject; }
			set { m_sSubject = value; }
		}
		public string Text
		{
			get { return m_sText; }
			set { m_sText = value; }
		}
		#endregion
		#region Overridden methods
		public override void Close()
		{
			base.Close ();
		}
		public override void Open()
		{
			base.Open ();
		}
		public override bool Write(string _sText)
		{
			try
			{
				m_Mapi.Logon		(IntPtr.Zero);
				m_Mapi.Send			(Subject, _sText, SendAutomatically);
				m_Mapi.Logoff		();

				return true;
			}
			catch (Exception e)
			{
				Debug.WriteLine(CDebugLog.GetExceptionMessage(e));
				return false;
			}
		}
		#endregion
		#region Public methods
		public void AddAttachment(string _sFilePath)
		{
			m_Mapi.Attach(_sFilePath);
		}
		public void AddRecipient(string _sName, string _sAddress, bool _bCC)
		{
			m_Mapi.AddRecipient(_sName, _sAddress, _bCC);
		}
		#endregion
	}
}
