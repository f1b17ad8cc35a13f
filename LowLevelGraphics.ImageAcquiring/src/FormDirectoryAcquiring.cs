/*
 * Folder picker dialog that shows thumbnails of the image files in a folder. ShowDirectory
 * rebuilds the list whenever the path changes, from the constructor, from the browse button or
 * from Enter in the path box. Each item keeps its file path, and on OK or double click the chosen
 * file is loaded again at full size.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ImageAcquiring
{
    /// <summary>
    /// Shows the pictures of a folder as thumbnails; the one chosen (double click or OK) is
    /// handed over as Image.
    /// </summary>
    public class FormDirectoryAcquiring : Form
    {
        #region Members
        /// <summary>
        /// Compared with the lower-cased extension, so ".JPG" matches too.
        /// </summary>
        private static readonly string[] m_aExtension = new string[] { ".bmp", ".png", ".jpg", ".jpeg", ".gif", ".tif", ".tiff" };
        private Image m_Image = null;
        private TextBox tbPath;
        private Button cbBrowse;
        private ListView listView1;
        private ImageList imageList1;
        private Button cbOK;
        private Button cbCancel;
        #endregion

        #region Constructors
        public FormDirectoryAcquiring(string _sPath)
        {
            InitializeComponent();
            ShowDirectory(_sPath);
        }
        #endregion

        #region Properties
        /// <summary>
        /// The chosen picture (null when none is chosen).
        /// </summary>
        public Image Image
        {
            get { return m_Image; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Lists the pictures of the folder.
        /// </summary>
        public void ShowDirectory(string _sPath)
        {
            tbPath.Text = _sPath;
            // Both are cleared together so that item image indices start again at 0.
            listView1.Items.Clear();
            imageList1.Images.Clear();
            // A missing folder leaves the list empty.
            if (!Directory.Exists(_sPath)) return;

            string[] aFile = Directory.GetFiles(_sPath);
            // Sorted by full path; since all files share the folder, this orders them by file
            // name.
            Array.Sort(aFile);
            foreach (string sFile in aFile)
            {
                if (Array.IndexOf(m_aExtension, Path.GetExtension(sFile).ToLowerInvariant()) < 0) continue;
                Image image = LoadImage(sFile);
                if (image == null) continue;
                // Scaled to the ImageList size of 96x96, whatever the picture's aspect ratio.
                imageList1.Images.Add(image.GetThumbnailImage(imageList1.ImageSize.Width, imageList1.ImageSize.Height, null, IntPtr.Zero));
                image.Dispose();
                // Count - 1 is the thumbnail just added. Tag keeps the full path so that OK can
                // reload the original.
                ListViewItem item = new ListViewItem(Path.GetFileName(sFile), imageList1.Images.Count - 1);
                item.Tag = sFile;
                listView1.Items.Add(item);
            }
        }

        /// <summary>
        /// Loads a picture without keeping its file open; null if it can't be read.
        /// </summary>
        private static Image LoadImage(string _sFile)
        {
            try
            {
                using (Image image = Image.FromFile(_sFile))
                {
                    // The copy frees the file, which Image.FromFile would otherwise keep open.
                    return new Bitmap(image);
                }
            }
            catch (Exception)
            {
                // Any read or decode failure yields null, and callers skip that file.
                return null;
            }
        }

        private void cbBrowse_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.SelectedPath = tbPath.Text;
            if (fbd.ShowDialog() == DialogResult.OK)
            {
                ShowDirectory(fbd.SelectedPath);
            }
        }

        private void tbPath_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                ShowDirectory(tbPath.Text);
                // Keeps Enter from being passed on as a key press.
                e.SuppressKeyPress = true;
            }
        }

        private void cbOK_Click(object sender, EventArgs e)
        {
            // With no selection, Image keeps its old value (null at first), yet the dialog still
            // closes with OK through the button's DialogResult.
            if (listView1.SelectedItems.Count > 0)
            {
                m_Image = LoadImage((string)listView1.SelectedItems[0].Tag);
            }
        }

        private void listView1_DoubleClick(object sender, EventArgs e)
        {
            cbOK_Click(sender, e);
            // Setting DialogResult closes the modal dialog just as the OK button would.
            DialogResult = DialogResult.OK;
        }
        #endregion

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.tbPath = new System.Windows.Forms.TextBox();
            this.cbBrowse = new System.Windows.Forms.Button();
            this.listView1 = new System.Windows.Forms.ListView();
            this.imageList1 = new System.Windows.Forms.ImageList();
            this.cbOK = new System.Windows.Forms.Button();
            this.cbCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // tbPath
            // 
            this.tbPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbPath.Location = new System.Drawing.Point(8, 8);
            this.tbPath.Name = "tbPath";
            this.tbPath.Size = new System.Drawing.Size(420, 20);
            this.tbPath.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbPath_KeyDown);
            // 
            // cbBrowse
            // 
            this.cbBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbBrowse.Location = new System.Drawing.Point(436, 6);
            this.cbBrowse.Name = "cbBrowse";
            this.cbBrowse.Size = new System.Drawing.Size(36, 23);
            this.cbBrowse.Text = "...";
            this.cbBrowse.Click += new System.EventHandler(this.cbBrowse_Click);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(96, 96);
            // 
            // listView1
            // 
            this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView1.LargeImageList = this.imageList1;
            this.listView1.Location = new System.Drawing.Point(8, 36);
            this.listView1.MultiSelect = false;
            this.listView1.HideSelection = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(464, 300);
            this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
            // 
            // cbOK
            // 
            this.cbOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cbOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cbOK.Location = new System.Drawing.Point(316, 344);
            this.cbOK.Name = "cbOK";
            this.cbOK.Size = new System.Drawing.Size(75, 23);
            this.cbOK.Text = "OK";
            this.cbOK.Click += new System.EventHandler(this.cbOK_Click);
            // 
            // cbCancel
            // 
            this.cbCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cbCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cbCancel.Location = new System.Drawing.Point(397, 344);
            this.cbCancel.Name = "cbCancel";
            this.cbCancel.Size = new System.Drawing.Size(75, 23);
            this.cbCancel.Text = "Cancel";
            // 
            // FormDirectoryAcquiring
            // 
            this.CancelButton = this.cbCancel;
            this.ClientSize = new System.Drawing.Size(480, 376);
            this.Controls.Add(this.tbPath);
            this.Controls.Add(this.cbBrowse);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.cbOK);
            this.Controls.Add(this.cbCancel);
            this.Name = "FormDirectoryAcquiring";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Pictures of a folder";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
