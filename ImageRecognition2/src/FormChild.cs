using System.IO;
using System.Windows.Forms;
using LowLevelGraphics.CustomControls;

namespace ImageRecognition2
{
    /// <summary>
    /// The MDI picture window: pictureBox1 shows the picture as its background image, which the
    /// menus and filters read and replace through MainFormSingleton.ActivePictureBox.
    /// </summary>
    public partial class FormChild : Form
    {
        #region Members
        private string m_sLoadedPictureFullQualifiedPath = null;
        #endregion

        #region Constructors
        public FormChild()
        {
            InitializeComponent();
        }
        #endregion

        #region Properties
        /// <summary>
        /// The file the window shows (null before a picture is loaded); the window title is its
        /// file name.
        /// </summary>
        public string LoadedPictureFullQualifiedPath
        {
            get { return m_sLoadedPictureFullQualifiedPath; }
            set
            {
                m_sLoadedPictureFullQualifiedPath = value;
                Text = string.IsNullOrEmpty(value) ? "FormChild" : Path.GetFileName(value);
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Loads the file into this window through the main form's LoadPicture, which works on
        /// the active window, so this window is activated first. A null or empty name opens the
        /// file dialog.
        /// </summary>
        public string LoadPicture(string _sFileName)
        {
            Activate();
            return MainFormSingleton.MainForm.LoadPicture(_sFileName);
        }

        /// <summary>
        /// The window title, as the child list and the window menu show it.
        /// </summary>
        public override string ToString()
        {
            return Text;
        }
        #endregion
    }
}
