namespace CommonLib.Logging.Outputs
{
    using System;
    /// <summary>
    /// SMTPOutput sends debug information to an SMTPServer
    /// </summary>
    /// <example>
    /// CSMTPOutput smtpOut = new CSMTPOutput(
    /// "Mail recepient",
    /// "Sender",
    /// "test log from .NET server application",
    /// "test log from .NET server application"
    /// );
    /// smtpOut.SMTP = "mail.example";
    /// smtpOut.UserName = "user";
    /// smtpOut.Password = "password";
    /// </example>
    public class CSMTPOutput : CDebugOutput
    {
        #region Fields
        Mailer m_Mailer = null;
        string m_sPassword = string.Empty;
        string m_sSMTP = string.Empty;
        string m_sUserName = string.Empty;
        #endregion
        #region Constructors
        public
        CSMTPOutput(string sTo, string sFrom, string sSubject, string sBody)
        {
            // One mailer is created per output, with fixed recipient, sender and subject.
            m_Mailer = new Mailer(sTo, sFrom, sSubject, sBody);
        }
        #endregion
        #region Methods
        /// <summary>
        /// writes the output to the smtp server
        /// </summary>
        /// <param name="_sText">the message</param>
        /// <returns>true if the server could send the message</returns>
        public override bool Write(string _sText)
        {
            try
            {
                // Each write replaces the body given to the constructor, so every mail holds
                // exactly one message.
                m_Mailer.Body = _sText;
                // Sends with whatever server and credentials are set when Write is called; the
                // empty strings are used if they were never set.
                m_Mailer.Send(m_sSMTP, m_sUserName, m_sPassword);
                return true;
            }
            catch(Exception exc)
            {
                // Failures go only to the debug output and return false, so logging does not
                // throw.
                System.Diagnostics.Debug.WriteLine(exc.ToString());
                return false;
            }
        }
        #endregion
        #region Properties
        public Mailer Mailer
        {
            get
            {
                return m_Mailer;
            }
        }

        public string Password
        {
            get
            {
                return m_sPassword;
            }
            set
            {
                m_sPassword = value;
            }
        }

        public string SMTP
        {
            get
            {
                return m_sSMTP;
            }
            set
            {
                m_sSMTP = value;
            }
        }

        public string UserName
        {
            get
            {
                return m_sUserName;
            }
            set
            {
                m_sUserName = value;
            }
        }
        #endregion
    }
}
