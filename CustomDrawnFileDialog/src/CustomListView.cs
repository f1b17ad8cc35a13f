/*
 * A ListView that shows one directory's entries from FileSystem.Read, one CListViewItem per entry.
 * Every entry shares a single image list where index 0 is the closed-folder icon and later slots
 * hold per-file icons. Once the window handle exists, a worker thread marshals the parameterless
 * Read onto the UI thread to load InitialDirectory. Enter or double-click on a single selected
 * folder calls ReRead, which clears the list, reads that folder and records it as ActualDirectory.
 * Every read also appends its path to PathHistoryList.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Drawing;

namespace CustomDrawnFileDialog
{
    internal class CustomListView : ListView
    {
        /// <summary>
        /// The dialog loads the file information in a seperate thread. 
        /// The delegate enables a callback that is started from this thread with the UI thread
        /// </summary>
        private delegate void ReadInvokeMethod();
        /// <summary>
        /// Points at the parameterless Read and is assigned in OnHandleCreated before the worker
        /// thread that invokes it is started.
        /// </summary>
        private ReadInvokeMethod readInvokeMethod;
        private ImageList m_ImageList = new ImageList();
        private FileSystem m_FileSystem = new FileSystem();
        private string m_sActualDirectory = "";
        private bool m_bPreview = false;
        private string m_sInitialDirectory = "";

        private PathHistoryList m_PathHistoryList = new PathHistoryList();

        private System.Threading.Thread m_Thread = null;
        private bool m_bShowIcons = true;

        /// <summary>
        /// Large and small images share one 16x16 list, so icons match in every View; sorting,
        /// tooltips and label editing are on from the start.
        /// </summary>
        public CustomListView()
        {
            this.Sorting = SortOrder.Ascending;
            this.DoubleBuffered = true;
            m_ImageList.ImageSize = new Size(16, 16);
            LargeImageList = m_ImageList;
            SmallImageList = m_ImageList;

            this.ShowItemToolTips = true;
            this.LabelEdit = true;
            View = View.Tile;
            Scrollable = true;
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // Starting the thread here rather than in the constructor means ReadDir's Invoke
            // already has a window handle to marshal to.
            m_Thread = new System.Threading.Thread(new System.Threading.ThreadStart(this.ReadDir));
            readInvokeMethod = new ReadInvokeMethod(this.Read);
            m_Thread.Start();
        }

        private void ReadDir()
        {
            // Invoke blocks the worker until Read has finished on the UI thread, so all item and
            // image changes happen on the UI thread.
            this.Invoke(readInvokeMethod);
        }

        /// <summary>
        /// Enables access for Methods outside of the UI Thread. Called by readInvokeMethod
        /// </summary>
        public void Read()
        {
            // ActualDirectory is updated only after Read(string) returns, so an exception while
            // reading leaves the old value in place.
            Read(m_sInitialDirectory);
            m_sActualDirectory = m_sInitialDirectory;
        }

        public string InitialDirectory
        {
            get { return m_sInitialDirectory; }
            set { m_sInitialDirectory = value; }
        }

        public bool SingleItemSelected
        {
            get
            {
                return SelectedItems != null &&
                SelectedItems.Count == 1;
            }
        }

        public bool ItemsSelected
        {
            get
            {
                return SelectedItems != null &&
                SelectedItems.Count > 0;
            }
        }

        public PathHistoryList PathHistoryList
        {
            get
            {
                return m_PathHistoryList;
            }
        }

        public bool DirectorySelected
        {
            get
            {
                // Only exactly one selection counts: with several items selected, even if all are
                // folders, this is false and ReadAll does nothing.
                if (SingleItemSelected)
                {
                    CListViewItem item = (CListViewItem)SelectedItems[0];
                    return item.FileElement.IsDirectory;
                }
                return false;
            }
        }

        public String FirstSelectedFile
        {
            get
            {
                // The full name is returned for a single selection, whether folder or file; with
                // none or several selected the result is null.
                if (SingleItemSelected)
                {
                    CListViewItem item = (CListViewItem)SelectedItems[0];
                    return item.FileElement.FullName;
                }
                return null;
            }
        }

        public bool ShowIcons
        {
            get { return m_bShowIcons; }
            set { m_bShowIcons = value; }
        }

        /// <summary>
        /// Items is not cleared here, so a direct call appends to the current list, while ReRead
        /// clears first. The path enters the history before FileSystem.Read runs, even if that read
        /// then fails.
        /// </summary>
        public void Read(string sDir)
        {
            m_PathHistoryList.Add(sDir);
            // Layout is paused while items are added and resumed at the end; an exception in
            // between skips ResumeLayout.
            this.SuspendLayout();
            // Clearing images first guarantees the folder icon added below lands at index 0.
            m_ImageList.Images.Clear();

            List<FileElement> l = m_FileSystem.Read(sDir);
            cTools.FolderType ft = cTools.FolderType.Closed;
            cTools.IconSize isiz = cTools.IconSize.Large;

            string str = "";
            Icon ic = null;
            FileElement fe = null;
            string sSendToPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.SendTo);

            // Added before the loop so every directory can use the fixed index 0; it is added even
            // when ShowIcons is false.
            Icon ofldric = cTools.GetFolderIcon(cTools.IconSize.Small, ft);
            m_ImageList.Images.Add(ofldric);

            for (int i = 0; i < l.Count; i++)
            {
                fe = l[i];
                str = fe.FileName;
                // With ShowIcons off, no file icons are fetched and ImageIndex is not assigned
                // here.
                if (ShowIcons)
                {
                    if (fe.IsDirectory)
                    {
                        fe.ImageIndex = 0;
                    }
                    else
                    {
                        // Each file gets its own image, looked up by full path, and takes the last
                        // slot. For example, with the folder icon at 0 and two earlier files at 1
                        // and 2, the next file's icon lands at 3, while directories in between add
                        // nothing.
                        ic = cTools.GetFileIcon(fe.FullName, isiz, false);
                        m_ImageList.Images.Add(ic);
                        fe.ImageIndex = m_ImageList.Images.Count - 1;
                    }
                }
                Items.Add(new CListViewItem(fe));
            }
            this.ResumeLayout();
        }

        public void ReRead()
        {
            // Reloads the current directory, clearing the existing items first.
            ReRead(m_sActualDirectory);
        }

        /// <summary>
        /// Images and items are cleared before Read so only the new folder is listed, and
        /// ActualDirectory changes only after the read succeeds.
        /// </summary>
        public void ReRead(string sDir)
        {
            Reset();
            Items.Clear();
            Read(sDir);
            m_sActualDirectory = sDir;
        }

        private void Reset()
        {
            m_ImageList.Images.Clear();
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            // Enter behaves like a double-click: it opens a single selected folder and ignores
            // files and multiple selections.
            if (e.KeyChar == (char)Keys.Enter)
            {
                ReadAll();
            }
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            ReadAll();
        }

        private void ReadAll()
        {

            // DirectorySelected already guarantees exactly one selected folder, so
            // SelectedItems[0] is that folder.
            if (DirectorySelected)
            {
                CListViewItem item = (CListViewItem)SelectedItems[0];

                if (item.FileElement.IsDirectory)
                {
                    ReRead(item.FileElement.FullName);
                }
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
                this.Rename();

            base.OnKeyDown(e);
        }

        public void Rename()
        {
        }

        protected override void OnAfterLabelEdit(LabelEditEventArgs e)
        {
            base.OnAfterLabelEdit(e);
        }

        protected override void OnBeforeLabelEdit(LabelEditEventArgs e)
        {
            base.OnBeforeLabelEdit(e);
        }

        /// <summary>
        /// Setting this does not reload anything; the next ReRead() or Update reads from the new
        /// path.
        /// </summary>
        public string ActualDirectory
        {
            get
            {
                return m_sActualDirectory;
            }
            set
            {
                m_sActualDirectory = value;
            }
        }

        public bool Preview
        {
            get
            {
                return m_bPreview;
            }
            set
            {
                m_bPreview = value;
            }
        }

        /// <summary>
        /// Reloads ActualDirectory through ReRead, then invalidates so the control repaints with
        /// the new items.
        /// </summary>
        public void Update()
        {
            ReRead();
            this.Invalidate();
        }

        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            this.Width = 20;
            base.OnDrawItem(e);
        }
    }
}
