/*
 * Carries the file name and success flag of one Code call; both are set once in the constructor
 * and read back through FileName and Success.
 */
namespace ImageRecognition2
{
    /// <summary>
    /// Information about a file that has been encoded
    /// </summary>
    public class CodeEventArgs
    {
        public event BinaryCcodedEventHandler binaryCodedEvent = null;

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

        private string m_sFileName = string.Empty;
        private bool m_bSuccess = false;
    }
}
