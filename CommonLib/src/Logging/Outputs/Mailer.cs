/*
 * Wraps one MailMessage built from recipient, sender, subject and body, sent as plain text at
 * normal priority unless the properties change that. Each Send call creates a new SmtpClient for
 * the given server and credentials. Any exception is shown in a MessageBox rather than reaching
 * the caller.
 */
using System;
using System.Net.Mail;
using System.Windows.Forms;

namespace CommonLib.Logging.Outputs
{
    public class Mailer
    {
        private MailMessage m_MailMessage = new MailMessage();

        /// <summary>
        /// MailMessage takes the sender before the recipient, so the order is reversed from this
        /// constructor's parameters.
        /// </summary>
        public Mailer( string sTo, string sFrom, string sSubject, string sBody )
        {
            m_MailMessage = new MailMessage( sFrom, sTo, sSubject, sBody );
            m_MailMessage.Priority = MailPriority.Normal;
            m_MailMessage.IsBodyHtml = false;
        }

        public void Send(string sSmtpServer, string sUserName, string sPassword)
        {
            try
            {
                SmtpClient smtp = new SmtpClient(sSmtpServer);
                smtp.Credentials = new System.Net.NetworkCredential( sUserName, sPassword );

                smtp.Send( m_MailMessage );
            }
            catch (Exception e)
            {
                MessageBox.Show( e.Message );
            }
        }

        /// <summary>
        /// This is the message's own collection, so attachments added here are sent.
        /// </summary>
        public AttachmentCollection Attachments
        {
            get { return m_MailMessage.Attachments; }
        }

        public string Body
        {
            get { return m_MailMessage.Body; }
            set { m_MailMessage.Body = value; }
        }

        public bool IsBodyHtml
        {
            get { return m_MailMessage.IsBodyHtml; }
            set { m_MailMessage.IsBodyHtml = value; }
        }

        public MailPriority MailPriority
        {
            get { return m_MailMessage.Priority; }
            set { m_MailMessage.Priority = value; }
        }
    }
}
