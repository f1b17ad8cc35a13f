/*
 * Edits the one static flag that decides whether an action works in place or on a copy in a new
 * window.
 */
using System;
using System.Windows.Forms;

namespace ImageRecognition2.Forms
{
    /// <summary>
    /// Filter > Apply filter to...: whether a filter works on the active window's picture or on
    /// a copy in a new window (GuiHelper.m_bOpenNewChildOnAction, which the actions read, and the
    /// check mark of Settings > Open New Window After Action).
    /// </summary>
    public class FormFilterPreferences : Form
    {
        #region Members
        private RadioButton rbActiveWindow;
        private RadioButton rbNewWindow;
        private Button cbOK;
        private Button cbCancel;
        #endregion

        #region Constructors
        public FormFilterPreferences()
        {
            InitializeComponent();
            // Both radio buttons are set from the flag, so the dialog opens showing the current
            // choice.
            rbNewWindow.Checked = GuiHelper.m_bOpenNewChildOnAction;
            rbActiveWindow.Checked = !GuiHelper.m_bOpenNewChildOnAction;
        }
        #endregion

        #region Methods
        private void cbOK_Click(object sender, EventArgs e)
        {
            // The chained assignment gives the menu item's check mark and the static flag the same
            // value. Cancel does not run this handler, so both keep their old values.
            GuiHelper.m_bOpenNewChildOnAction = MainFormSingleton.MainForm.openNewWindowAfterActionToolStripMenuItem.Checked = rbNewWindow.Checked;
        }
        #endregion

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.rbActiveWindow = new System.Windows.Forms.RadioButton();
            this.rbNewWindow = new System.Windows.Forms.RadioButton();
            this.cbOK = new System.Windows.Forms.Button();
            this.cbCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // rbActiveWindow
            // 
            this.rbActiveWindow.Location = new System.Drawing.Point(12, 12);
            this.rbActiveWindow.Name = "rbActiveWindow";
            this.rbActiveWindow.Size = new System.Drawing.Size(260, 20);
            this.rbActiveWindow.Text = "the picture of the active window";
            // 
            // rbNewWindow
            // 
            this.rbNewWindow.Location = new System.Drawing.Point(12, 36);
            this.rbNewWindow.Name = "rbNewWindow";
            this.rbNewWindow.Size = new System.Drawing.Size(260, 20);
            this.rbNewWindow.Text = "a copy in a new window";
            // 
            // cbOK
            // 
            this.cbOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cbOK.Location = new System.Drawing.Point(116, 68);
            this.cbOK.Name = "cbOK";
            this.cbOK.Size = new System.Drawing.Size(75, 23);
            this.cbOK.Text = "OK";
            this.cbOK.Click += new System.EventHandler(this.cbOK_Click);
            // 
            // cbCancel
            // 
            this.cbCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cbCancel.Location = new System.Drawing.Point(197, 68);
            this.cbCancel.Name = "cbCancel";
            this.cbCancel.Size = new System.Drawing.Size(75, 23);
            this.cbCancel.Text = "Cancel";
            // 
            // FormFilterPreferences
            // 
            this.AcceptButton = this.cbOK;
            this.CancelButton = this.cbCancel;
            this.ClientSize = new System.Drawing.Size(284, 100);
            this.Controls.Add(this.rbActiveWindow);
            this.Controls.Add(this.rbNewWindow);
            this.Controls.Add(this.cbOK);
            this.Controls.Add(this.cbCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormFilterPreferences";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Apply filter to";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
