namespace CommonLib.Logging
{
    using System.Windows.Forms;
    /// <summary>
    /// prints the output to a Windows form control
    /// </summary>
    public class CControlOutput : COutput
    {
        #region Fields
        /// <summary>
        /// Appends rather than replaces, so the control keeps every message written so far.
        /// </summary>
        Control m_Control = null;
        #endregion Fields
        /// <summary>
        /// Initialises a new instance of <see cref="CControlOutput"/>
        /// </summary>
        /// <param name="control">the control to print the output to</param>
        /// <see cref="Control"/>
        public
        CControlOutput(Control control)
        {
            m_Control = control;
        }

        /// <summary>
        /// writes the output
        /// </summary>
        /// <param name="_sText">the message to write to the control</param>
        /// <returns><code>true</code> if the operation succeeded<br/>
        /// otherwise <code>false</code></returns>
        public override
        bool
        Write(string _sText)
        {
            // Must run on the thread that owns the control, and repeated appends make each write
            // slower as the text grows.
            m_Control.Text += _sText;
            return true;
        }
    }
}
