namespace CommonLib.Logging.Outputs
{
    using System;
    using CommonLib.Networking;

    /// <summary>
    /// the CSocketOutput class extends the debugging output
    /// by being able to write the output to a socket.
    /// </summary>
    public class CSocketOutput : COutput
    {
        #region Fields
        /// <summary>
        /// One sender is created per output and is used for every write.
        /// </summary>
        CSocketSender m_Sender = new CSocketSender();
        #endregion Fields
        #region Methods
        /// <summary>
        /// writes the formatted output as a string to the socket
        /// </summary>
        /// <param name="_sText">the output to write</param>
        /// <returns><code>true</code> if the operation succeeded<br/>
        /// otherwise <code>false</code></returns>
        public override
        bool
        Write(string _sText)
        {
            // Any send failure is reported only as false, so the caller's logging does not throw.
            try
            {
                m_Sender.Send(_sText);
                return true;
            }
            catch(Exception)
            {
                return false;
            }
        }
        #endregion Methods
    }
}
