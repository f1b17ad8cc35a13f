/*
 * Carries the name of the selected file for SelectionChanged handlers. The name is set once and
 * can only be read.
 */
namespace CustomDrawnFileDialog
{
    /// <summary>
    /// Gets information on selected file
    /// </summary>
    public class SelectionEventArgs
    {
        private string m_sFileName = string.Empty;
        public SelectionEventArgs(string _sFileName)
        {
            m_sFileName = _sFileName;
        }

        public string FileName
        {
            get { return m_sFileName; }
        }
    }
}
