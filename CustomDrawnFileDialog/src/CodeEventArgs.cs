/*
 * Carries the file name and success flag of one BinaryCoder.Code call, together with a matching
 * handler delegate type. Both values are fixed at construction and can only be read.
 */
namespace CustomDrawnFileDialog
{
    /// <summary>
    /// Notifies about image data coding via
    /// the BinaryCcodedEventHandler
    /// </summary>
    public delegate void BinaryCcodedEventHandler(object sender, CodeEventArgs e);

    public class CodeEventArgs
    {
        public event BinaryCcodedEventHandler binaryCodedEvent;

        private string m_sFileName = string.Empty;
        private bool m_bSuccess = false;
        public CodeEventArgs(string _sFileName, bool _bSuccess)
        {
            m_sFileName = _sFileName;
            m_bSuccess = _bSuccess;
        }

        public string FileName
        {
            get { return m_sFileName; }
        }

        public bool Success
        {
            get { return m_bSuccess; }
        }
    }
}
