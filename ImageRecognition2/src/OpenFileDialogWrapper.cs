using System.Windows.Forms;
using CustomDrawnFileDialog;

namespace ImageRecognition2
{
    /// <summary>
    /// The standard open-file dialog behind the IFileDialog interface of the custom dialog, so
    /// Form1 can use either.
    /// </summary>
    public class OpenFileDialogWrapper : IFileDialog
    {
        #region Members
        private OpenFileDialog m_OpenFileDialog = new OpenFileDialog();
        #endregion

        #region IFileDialog
        public string Filter
        {
            get { return m_OpenFileDialog.Filter; }
            set { m_OpenFileDialog.Filter = value; }
        }

        public DialogResult ShowDialog()
        {
            return m_OpenFileDialog.ShowDialog();
        }

        public string FileName
        {
            get { return m_OpenFileDialog.FileName; }
            set { m_OpenFileDialog.FileName = value; }
        }
        #endregion
    }
}
