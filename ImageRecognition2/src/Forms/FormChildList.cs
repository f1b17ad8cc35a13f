/*
 * Fills a list box once, at construction, with a wrapper for each open picture window of the main
 * form, and preselects the first entry. The buttons carry the OK and Cancel results, and Enter and
 * Escape press them.
 */
using System.Windows.Forms;

namespace ImageRecognition2.Forms
{
    /// <summary>
    /// Lists the open picture windows. Modal, it picks a second picture (OK returns the selected
    /// one in FormItem); as an MDI child (Window > Childs) it shows the list.
    /// </summary>
    public class FormChildList : Form
    {
        #region Members
        private ListBox listBox1;
        private Button cbOK;
        private Button cbCancel;
        #endregion

        #region Constructors
        public FormChildList()
        {
            InitializeComponent();

            // Windows of other types are skipped by the type test, and windows opened after this
            // point never appear in the list.
            foreach (Form form in MainFormSingleton.MainForm.MdiChildren)
            {
                FormChild formChild = form as FormChild;
                if (formChild != null)
                {
                    listBox1.Items.Add(new FormItem(formChild));
                }
            }
            // With no picture window open, the list stays empty and FormItem returns null.
            if (listBox1.Items.Count > 0)
            {
                listBox1.SelectedIndex = 0;
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// The selected picture window, or null if none is selected.
        /// </summary>
        public FormItem FormItem
        {
            get { return listBox1.SelectedItem as FormItem; }
        }
        #endregion

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.cbOK = new System.Windows.Forms.Button();
            this.cbCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listBox1
            // 
            this.listBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBox1.FormattingEnabled = true;
            this.listBox1.Location = new System.Drawing.Point(12, 12);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(260, 199);
            this.listBox1.TabIndex = 0;
            // 
            // cbOK
            // 
            this.cbOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cbOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cbOK.Location = new System.Drawing.Point(116, 227);
            this.cbOK.Name = "cbOK";
            this.cbOK.Size = new System.Drawing.Size(75, 23);
            this.cbOK.TabIndex = 1;
            this.cbOK.Text = "OK";
            this.cbOK.UseVisualStyleBackColor = true;
            // 
            // cbCancel
            // 
            this.cbCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cbCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cbCancel.Location = new System.Drawing.Point(197, 227);
            this.cbCancel.Name = "cbCancel";
            this.cbCancel.Size = new System.Drawing.Size(75, 23);
            this.cbCancel.TabIndex = 2;
            this.cbCancel.Text = "Cancel";
            this.cbCancel.UseVisualStyleBackColor = true;
            // 
            // FormChildList
            // 
            this.AcceptButton = this.cbOK;
            this.CancelButton = this.cbCancel;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Controls.Add(this.cbCancel);
            this.Controls.Add(this.cbOK);
            this.Controls.Add(this.listBox1);
            this.Name = "FormChildList";
            this.Text = "Childs";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
