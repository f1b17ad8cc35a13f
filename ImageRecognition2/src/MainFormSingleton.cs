using System.Windows.Forms;
using LowLevelGraphics.CustomControls;
using LowLevelGraphics.VideoFormats;

namespace ImageRecognition2
{
    /// <summary>
    /// Holds the main form, so commands, actions and dialogs reach the active picture window
    /// without a reference to Form1.
    /// </summary>
    public static class MainFormSingleton
    {
        #region Members
        private static Form1 m_MainForm = null;
        private static FormChild m_LastActiveFormChild = null;
        #endregion

        #region Methods
        /// <summary>
        /// Registers the main form; Form1's constructor calls this before it creates the first
        /// picture window.
        /// </summary>
        public static void Create(Form1 _form1)
        {
            m_MainForm = _form1;
            // Remembers the picture window last activated, so a list or info window of the main
            // form being active does not take the picture away from the menus.
            m_MainForm.MdiChildActivate += (sender, e) =>
            {
                FormChild formChild = m_MainForm.ActiveMdiChild as FormChild;
                if (formChild != null)
                {
                    m_LastActiveFormChild = formChild;
                }
            };
        }
        #endregion

        #region Properties
        public static Form1 MainForm
        {
            get { return m_MainForm; }
        }

        /// <summary>
        /// The active MDI child if it is a picture window, else the picture window last active,
        /// or null if that is closed.
        /// </summary>
        public static FormChild ActiveFormChild
        {
            get
            {
                if (m_MainForm == null)
                {
                    return null;
                }
                FormChild formChild = m_MainForm.ActiveMdiChild as FormChild;
                if (formChild != null)
                {
                    return formChild;
                }
                return m_LastActiveFormChild == null || m_LastActiveFormChild.IsDisposed ? null : m_LastActiveFormChild;
            }
        }

        /// <summary>
        /// The picture box of the active picture window, or null if no picture window is active.
        /// </summary>
        public static SelectablePictureBox ActivePictureBox
        {
            get
            {
                FormChild formChild = ActiveFormChild;
                return formChild == null ? null : formChild.pictureBox1;
            }
        }

        /// <summary>
        /// The video opened by File > Open video, for the frame access window.
        /// </summary>
        public static AVI AVI
        {
            get { return m_MainForm.m_AVI; }
        }
        #endregion
    }
}
