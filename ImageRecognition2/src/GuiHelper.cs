using System.Windows.Forms;

namespace ImageRecognition2
{
    /// <summary>
    /// The program's window helpers; the flag is the one CommonLib.GuiHelper holds.
    /// </summary>
    public static class GuiHelper
    {
        /// <summary>
        /// "Open new window after action" (Settings menu); stored in CommonLib.GuiHelper.
        /// </summary>
        public static bool m_bOpenNewChildOnAction
        {
            get { return CommonLib.GuiHelper.m_bOpenNewChildOnAction; }
            set { CommonLib.GuiHelper.m_bOpenNewChildOnAction = value; }
        }

        /// <summary>
        /// Creates an empty picture window in the main form, shows and activates it, so it is the
        /// active picture window afterwards.
        /// </summary>
        public static FormChild CreateNewChild()
        {
            FormChild formChild = new FormChild();
            formChild.MdiParent = MainFormSingleton.MainForm;
            formChild.Show();
            formChild.Activate();
            return formChild;
        }
    }
}
