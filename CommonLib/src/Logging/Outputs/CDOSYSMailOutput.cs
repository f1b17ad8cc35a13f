/*
 * Log output that sends an email through System.Web.Mail on each write. The constructor stores the
 * sender, recipient, subject, body and SMTP server and copies them into one MailMessage. Write
 * sends that message and then passes the text on to the base class.
 */
namespace CommonLib.Logging.Outputs
{
	public class CDOSYSMailOutput : COutput
	{
		#region Members
		private string						m_sBody			= string.Empty;
		private string						m_sFrom			= string.Empty;
		private string						m_sSmtpServer	= string.Empty;
		private string						m_sSubject		= string.Empty;
		private string						m_sTo			= string.Empty;
		/// <summary>
		/// Built once. The properties below change only the string fields, so edits made after
		/// construction do not reach this message.
		/// </summary>
		private System.Web.Mail.MailMessage	m_MailMessage	= new System.Web.Mail.MailMessage();
		#endregion
		#region Constructors
		public CDOSYSMailOutput(string _sFrom, string _sTo,
			string _sSubject, string _sBody, string _sSmtpServer)
		{
			m_sFrom			= _sFrom;
			m_sTo			= _sTo;
			m_sSubject		= _sSubject;
			m_sBody			= _sBody;
			m_sSmtpServer	= _sSmtpServer;

			InitializeMail();
		}
		#endregion
		#region Properties
		public string Body
		{
			get { return m_sBody; }
			set { m_sBody = value; }
		}
		public string From
		{
			get { return m_sFrom; }
			set { m_sFrom = value; }
		}
		public string SmtpServer
		{
			get { return m_sSmtpServer; }
			set { m_sSmtpServer = value; }
		}
		public string Subject
		{
			get { return m_sSubject; }
			set { m_sSubject = value; }
		}
		public string To
		{
			get { return m_sTo; }
			set { m_sTo = value; }
		}
		#endregion
		#region Implementation COutput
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
			// The logged text is not put into the message; each call sends the body that was given
			// at construction.
			System.Web.Mail.SmtpMail.Send(m_MailMessage);
			base.Write(_sText);
			// Returns true whatever base.Write reports. A failed send surfaces as an exception
			// from SmtpMail.Send.
			return true;
		}
		#endregion
		#region Helper methods
		private void InitializeMail()
		{
			m_MailMessage.From		= m_sFrom;
			m_MailMessage.To		= m_sTo;
			m_MailMessage.Subject	= m_sSubject;
			m_MailMessage.Body		= m_sBody;
			// SmtpMail.SmtpServer is static, so this sets the server for every sender in the
			// process, not only for this instance.
			System.Web.Mail.SmtpMail.SmtpServer = m_sSmtpServer;
		}
		#endregion
	}
}
