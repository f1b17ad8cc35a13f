/*
 * A Windows Forms open-file dialog that lists folders and files in a custom list view, with a side
 * panel of places, a combo box of drives and special folders, and an optional image preview. The
 * constructor hooks events on the list view, the side panel's list box and the drive combo box.
 * Load swaps the designer's placeholder panel and search combo for the custom controls and fills
 * the combo. Selecting in the list view copies file names into FileName and the name box, raises
 * SelectionChanged and refreshes the preview. Double-click, Enter in the name box and the Open
 * button all run DoNavigate, which reads the typed path, moves into directories and updates the
 * Back button from the list view's path history.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;

namespace CustomDrawnFileDialog
{
    public partial class  CustomFileDialog: Form, ICustomFileDialog, IFileDialog
    {
        //---------------------------------------------------------------------------
        // Fields

        // ICustomFileDialog, IFileDialog fields
        private FileOKEventHandler m_FileOK = null;
        /// <summary>
        /// Together with m_FileOK, this backs the events declared below through explicit add/remove
        /// accessors; null means no subscribers, which the On... raisers check before invoking.
        /// </summary>
        private SelectionChangedEventHandler m_SelectionChanged = null;

        // my fields
        private CustomComboBox m_CustomComboBox = new CustomComboBox();
        /// <summary>
        /// Takes the place of panel1 when Load calls SetControl; choosing an entry in its ListBox
        /// makes the list view re-read that entry's path.
        /// </summary>
        private CustomPanel m_CustomPanel = new CustomPanel();
        /// <summary>
        /// Placed into splitContainer1.Panel1 on Load; FileNames, OpenFile, ActualDirectory,
        /// InitialDirectory and the Back/Up buttons all read or drive its state.
        /// </summary>
        private CustomListView m_CustomListView = new CustomListView();
        private ImageList m_ImageList = new ImageList();

        /// <summary>
        /// Shows the preview in splitContainer1.Panel2; m_Image keeps the last image loaded from
        /// disk so it can be disposed when the next one replaces it.
        /// </summary>
        private CustomPictureBox m_PictureBox = new CustomPictureBox();
        private Image m_Image = null;

      // System.Windows.Forms.FileDialog fields
      private bool m_bCheckFileExists = false;
      /// <summary>
      /// Filled from the list view selection, copied into cobFileName on Load and reset to an empty
      /// string on Cancel.
      /// </summary>
      private string m_sFileName = "";
      private string m_sFilter = "";
      private bool m_bAddExtension = false;
      private bool m_bCheckPathExists = false;
      private string m_sDefaultExt = "";
      private bool m_bDereferenceLinks = false;
      private int m_nFilterIndex = -1;
      private bool m_bReadOnlyChecked = false;
      private bool m_bRestoreDirectory = false;
      private bool m_bShowReadOnly = false;
      private bool m_bSupportMultiDottedExtensions = false;
      private bool m_bValidateNames = false;
      /// <summary>
      /// Copied into the form caption only in Load, so changing Title after the dialog is shown
      /// does not update the caption.
      /// </summary>
      private string m_sTitle = "Durchsuchen...";

      //---------------------------------------------------------------------------
      // Constructors
      public CustomFileDialog()
      {
         // Must run first, because every designer control used below is created there.
         this.InitializeComponent();

         this.InitializePictureBox();
         this.InitializeCustomListView();

         // With the FileSystem source in Append mode, typing in the name box is completed inline
         // from existing paths.
         this.cobFileName.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
         this.cobFileName.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;


         this.m_CustomPanel.ListBox.SelectedIndexChanged += new EventHandler( ListBox_SelectedIndexChanged );
         this.m_CustomComboBox.SelectedIndexChanged += new EventHandler( m_CustomComboBox_SelectedIndexChanged );
         
         this.cbLevelUp.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
         // These icons are loaded from the FolderDialogIcons folder beside the program; a missing
         // icon file throws here and the dialog cannot be built.
         this.cbLevelUp.Image = Image.FromFile(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "FolderDialogIcons/levelup.gif"));

         this.cbNewFolder.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
         this.cbNewFolder.Image = Image.FromFile(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "FolderDialogIcons/newfolder.gif"));	

         // On by default, so DoNavigate checks the typed path for invalid characters and records
         // its directory as the last directory.
         this.CheckFileExists = true;

         this.cbBack.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
         this.cbBack.Image = Image.FromFile(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "FolderDialogIcons/back.gif"));
         // Stays disabled until DoNavigate finds a usable entry in the list view's path history.
         this.cbBack.Enabled = false;
      }

      //---------------------------------------------------------------------------
      // Events

      public event FileOKEventHandler FileOK
      {
          add { m_FileOK += value; }
          remove { m_FileOK -= value; }
      }

      public event SelectionChangedEventHandler SelectionChanged
      {
          add { m_SelectionChanged += value; }
          remove { m_SelectionChanged -= value; }
      }

     /// <summary>
     /// Raised with this dialog as sender; nothing happens when no handler is attached.
     /// </summary>
     protected virtual void OnSelectionChanged( SelectionEventArgs e )
     {
       if ( this.m_SelectionChanged != null )
         this.m_SelectionChanged( this, e );
     }

     protected virtual void OnFileOK( CancelEventArgs e )
     {
       if ( this.m_FileOK != null )
         this.m_FileOK( this, e );
     }

      /// <summary>
      /// Zoom layout scales the background image to fit while keeping its aspect ratio.
      /// </summary>
      void InitializePictureBox()
      {
         this.m_PictureBox.Dock = DockStyle.Fill;
         this.m_PictureBox.BackgroundImageLayout = ImageLayout.Zoom;
         this.m_PictureBox.Parent = splitContainer1.Panel2;
      }

      void InitializeCustomListView()
      {
         this.m_CustomListView.DoubleClick += new EventHandler(m_CustomListView_DoubleClick);
         this.m_CustomListView.MouseDown += new MouseEventHandler(m_CustomListView_MouseDown);
         this.m_CustomListView.SelectedIndexChanged += new EventHandler(m_CustomListView_SelectedIndexChanged);
      }

    /// <summary>
    /// PopulateComboBox adds only CComboBoxItem entries, which is what makes this cast hold; the
    /// list view then re-reads the chosen drive or folder.
    /// </summary>
    private void m_CustomComboBox_SelectedIndexChanged( object sender, EventArgs e )
    {
      CComboBoxItem item = (CComboBoxItem) m_CustomComboBox.SelectedItem;
      m_CustomListView.ReRead(item.FilePath);
    }

    /// <summary>
    /// An item without a path does not navigate and instead shows a debug message box.
    /// </summary>
    private void ListBox_SelectedIndexChanged( object sender, EventArgs e )
    {
      CListBoxItem i = (CListBoxItem) m_CustomPanel.ListBox.SelectedItem;
      
      if ( !string.IsNullOrEmpty(i.FilePath) )
      {
        this.m_CustomListView.ReRead(i.FilePath);
      }
      else
        MessageBox.Show("Debug: Für dieses Item wurde kein Pfad gefunden!");
    }

    /// <summary>
    /// Only the first selected item is used, even when MultiSelect is on. Directories leave
    /// FileName untouched but still raise SelectionChanged and go to the preview.
    /// </summary>
    void m_CustomListView_SelectedIndexChanged( object sender, EventArgs e )
    {
      if ( m_CustomListView.SelectedItems.Count == 0 )
        return;

      CListViewItem clvi = (CListViewItem) m_CustomListView.SelectedItems[0];

      if ( ! clvi.FileElement.IsDirectory )
      {
        this.FileName = clvi.ToolTipText;
        this.cobFileName.Text = FileName;
      }

      this.OnSelectionChanged( new SelectionEventArgs( clvi.FullQualifiedFilePath ) );

      if ( this.Preview )
      {
        this.ActualizePreview( clvi.FullQualifiedFilePath );
      }
    }

    /// <summary>
    /// The context menu is chosen on mouse down, before the right-click menu opens, so it reflects
    /// whether items are selected at that moment.
    /// </summary>
    private void m_CustomListView_MouseDown( object sender, MouseEventArgs e )
    {
      if ( m_CustomListView.ItemsSelected )
        m_CustomListView.ContextMenuStrip = contextMenuStripItemSelected;
      else
        m_CustomListView.ContextMenuStrip = contextMenuStripNoItemSelected;
    }

    /// <summary>
    /// When Image.FromFile throws, for example for a non-image file, the picture falls back to
    /// cTools.OpenCoded. m_Image then keeps the last image that did load.
    /// </summary>
    private void ActualizePreview( string _sFileName )
    {
      if ( this.Preview )
      {
        try
        {
          // Image.FromFile keeps the file open until the image is disposed; the previous m_Image
          // is disposed once the new one is shown.
          Image previous = m_Image;
          m_Image = Image.FromFile( _sFileName );
          m_PictureBox.BackgroundImage = m_Image;
          if ( previous != null )
            previous.Dispose();
        }
        catch( Exception ex )
        {
          this.m_PictureBox.BackgroundImage = cTools.OpenCoded( _sFileName );
          Debug.WriteLine( ex.Message );
        }
      }
    }

      //---------------------------------------------------------------------------
      // CustomFileDialog properties
      public string ActualDirectory
      {
        // Read-only pass-through to the list view's current directory.
        get { return m_CustomListView.ActualDirectory; }
      }

      public bool MultiSelect
      {
        get
        { return m_CustomListView.MultiSelect; }

        set
        { m_CustomListView.MultiSelect = value; }
      }

     //---------------------------------------------------------------------------
     // System.Windows.Forms.FileDialog properties

      public bool CheckFileExists
      {
         get { return m_bCheckFileExists; }
         set { m_bCheckFileExists = value; }
      }

      public string FileName
      {
         get { return m_sFileName; }
         set { m_sFileName = value; }
      }

      public bool AddExtension
      {
          get { return m_bAddExtension; }
          set { m_bAddExtension = value; }
      }

      /// <summary>
      /// Returns null rather than an empty array when nothing is selected. Otherwise it holds one
      /// full path per selected item, in SelectedItems order, and may include directories.
      /// </summary>
      public String[] FileNames
      {
         get 
         {
           if ( m_CustomListView.SelectedItems.Count == 0 )
             return null;

           String[] names = new String[m_CustomListView.SelectedItems.Count];
           int count = 0;
           foreach ( CListViewItem item in m_CustomListView.SelectedItems )
           {
              //we dont have more detailed data available.
              //and i do not know the System.Windows.Forms.FileDialog implementation.
             names[count++] = item.FileElement.FullName; 
           }
           // The filled names array holds the full paths of the selected items.
           return names;
        } 
      }

      public string Filter
      {
          get { return m_sFilter; }
          set { m_sFilter = value; }
      }

    public bool CheckPathExists
    {
      get { return m_bCheckPathExists; }
      set { m_bCheckPathExists = value; }
    }

      public string DefaultExt
    {
      get { return m_sDefaultExt;  }
      set { m_sDefaultExt = value; }
    }

    public bool DereferenceLinks
    {
      get { return m_bDereferenceLinks;  }
      set { m_bDereferenceLinks = value; }
    }

    public int FilterIndex
    {
      get { return m_nFilterIndex;  }
      set { m_nFilterIndex = value; }
    }

    /// <summary>
    /// Stored on the list view; Load replaces an empty value with PathNavigator.LastDirectory.
    /// </summary>
    public string InitialDirectory
    {
      get { return m_CustomListView.InitialDirectory; }
      set { m_CustomListView.InitialDirectory = value;    }
    }

    public bool ReadOnlyChecked
    {
      get { return m_bReadOnlyChecked; }
      set { m_bReadOnlyChecked = value; }
    }

   public bool RestoreDirectory
    {
      get { return m_bRestoreDirectory; }
      set { m_bRestoreDirectory = value; }
    }

    public bool ShowReadOnly
    {
      get { return m_bShowReadOnly; }
      set { m_bShowReadOnly = value; }
    }

    public bool SupportMultiDottedExtensions
    {
      get { return m_bSupportMultiDottedExtensions; }
      set { m_bSupportMultiDottedExtensions = value; }
    }

    public bool ValidateNames
    {
      get { return m_bValidateNames; }
      set { m_bValidateNames = value; }
    }

      public bool ShowIcons
      {
          get
          {
              return m_CustomListView.ShowIcons;
          }
          set
          {
              m_CustomListView.ShowIcons = value;
          }
      }
      public string Title
      {
         get { return m_sTitle;  }
         set { m_sTitle = value; }
    }

      //---------------------------------------------------------------------------
      // System.Windows.Forms.FileDialog methods

      public Stream OpenFile()
      {
         // The stream comes from a StreamReader over the first selected file, and the caller must
         // dispose it. With no selected file, Stream.Null is returned, which reads as zero bytes
         // rather than being null.
         string file = this.m_CustomListView.FirstSelectedFile;

         if ( ! String.IsNullOrEmpty( file ) )
         {
            StreamReader st = new System.IO.StreamReader( file );
            return st.BaseStream;
         }
         else
            return Stream.Null;
      }

      //---------------------------------------------------------------------------
      // Code written by hand

      private void m_CustomListView_DoubleClick( object sender, EventArgs e )
      {
         // DoNavigate runs on the name box text first. The dialog closes with OK only when the
         // double-clicked item is not a directory; for a directory it stays open.
         DoNavigate();
      
         if ( ! m_CustomListView.DirectorySelected )
         {
            this.DialogResult = DialogResult.OK;
            this.Close();
         }
      }

      protected override void OnVisibleChanged( EventArgs e )
      {
         base.OnVisibleChanged( e );
      }

      /// <summary>
      /// The layout changes only on a false-to-true transition. Turning Preview off, or setting
      /// true twice, only forwards the flag to the list view.
      /// </summary>
      public bool Preview
      {
         get { return m_CustomListView.Preview; }
         set
         {
            bool bWasPreview = m_CustomListView.Preview;
            m_CustomListView.Preview = value;
            if ( !value || bWasPreview )
               return;
            this.m_PictureBox.Dock = DockStyle.Right;
            this.m_PictureBox.Width = 150;
            this.m_PictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            Graphics g = CreateGraphics();

            this.m_PictureBox.Size = new Size( (int)g.DpiX, (int)g.DpiY );
            // The Size assignment above replaces the width with the horizontal DPI, so the shrink
            // is DpiX plus 30. At 96 DPI each width below drops by 126 pixels, and Open and Cancel
            // move 126 pixels left.
            int buffer = 30;
            // Each control shrinks by the picture box width plus a 30 pixel gap; with the width of
            // 150 set above, that is 180 pixels. This happens only when Preview changes to true.
            m_CustomListView.Width -= m_PictureBox.Width+buffer;
            cobFileName.Width -= m_PictureBox.Width+buffer;
            cobSearchIn.Width -= m_PictureBox.Width+buffer;
            cobFileType.Width -= m_PictureBox.Width+buffer;
            cbBack.Width -= m_PictureBox.Width+buffer;
            cbLevelUp.Width -= m_PictureBox.Width+buffer;
            cbNewFolder.Width -= m_PictureBox.Width+buffer;
            cbView.Width -= m_PictureBox.Width+buffer;
            this.cbOpen.Location = new Point(cbOpen.Location.X - m_PictureBox.Width - buffer, cbOpen.Location.Y);
            this.cbCancel.Location = new Point(cbCancel.Location.X - m_PictureBox.Width - buffer, cbCancel.Location.Y);

            // Undocking keeps the reduced width, which Fill docking would otherwise stretch back
            // to the full panel.
            this.m_CustomListView.Dock = DockStyle.None;
            this.m_CustomListView.Anchor = AnchorStyles.None;
               
         }
      }

      /// <summary>
      /// If Preview was set before showing, the Fill docking set below replaces the Right docking
      /// and the undocked list view that the Preview setter applied.
      /// </summary>
      private void CustomFileDialog_Load( object sender, EventArgs e )
      {
         if ( string.IsNullOrEmpty( this.InitialDirectory ) )
         {
            this.InitialDirectory = PathNavigator.LastDirectory;
         }

         this.cobFileName.Text = FileName;
         this.Text = Title;
         this.cobSearchIn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      
         // SetControl copies the placeholder's location, size, docking, anchoring and context menu
         // to the custom control, then removes the placeholder.
         this.SetControl( this.panel1, this.m_CustomPanel );
      
         this.m_CustomListView.Parent = splitContainer1.Panel1;
         this.m_CustomListView.Dock = DockStyle.Fill;

         this.m_PictureBox.Parent = splitContainer1.Panel2;
         this.m_PictureBox.Dock = DockStyle.Fill;
            
         this.SetControl( this.cobSearchIn, this.m_CustomComboBox );
         m_PictureBox.BorderStyle = BorderStyle.Fixed3D;
        
         // This runs after SetControl, so the items go into the custom combo box that is now on
         // the form.
         this.PopulateComboBox( this.m_CustomComboBox );

      }

      /// <summary>
      /// Each logical drive, such as "C:\", is added with the same text for display and path,
      /// followed by six fixed entries. A:\ is always added, whether a floppy drive exists or not.
      /// </summary>
      private void PopulateComboBox( ComboBox cob )
      {
         string[] arrayDrives = Directory.GetLogicalDrives();
         for ( int i = 0; i < arrayDrives.GetLength(0); i++ )
         {
            cob.Items.Add( new CComboBoxItem(arrayDrives[i], arrayDrives[i], null ) );
         }

         cob.Items.Add( new CComboBoxItem("Zuletzt verwendete Dokumente", PathNavigator.Recent, null) );
         cob.Items.Add( new CComboBoxItem("Desktop", PathNavigator.Desktop, null) );
         cob.Items.Add( new CComboBoxItem("Eigene Dateien", PathNavigator.MyDocuments, null) );
         cob.Items.Add( new CComboBoxItem("3.5 Zoll Diskette", @"A:\", null) );
         cob.Items.Add( new CComboBoxItem("Arbeitsplatz", PathNavigator.MyComputer, null) );
         cob.Items.Add( new CComboBoxItem("Gemeinsame Dokumente", PathNavigator.CommonDocuments, null) );
       
      }

      /// <summary>
      /// dst is added before src is removed. src is taken off the form but not disposed here.
      /// </summary>
      private void SetControl( Control src, Control dst )
      {
         dst.Location = src.Location;
         dst.Size = src.Size;
         dst.Dock = src.Dock;
         dst.Anchor = src.Anchor;
         dst.ContextMenuStrip = src.ContextMenuStrip;
         this.Controls.Add( dst );
         this.Controls.Remove( src );
      }

    private void aktualisierenToolStripMenuItem_Click( object sender, EventArgs e )
    {
      this.Actualize();
    }

    /// <summary>
    /// Re-reads the list view's contents and forces a repaint.
    /// </summary>
    private void Actualize()
    {
      this.m_CustomListView.ReRead();
      this.m_CustomListView.Invalidate();
    }

    /// <summary>
    /// The button's designer DialogResult is OK, so closing after DoNavigate returns OK.
    /// </summary>
    private void cbOpen_Click( object sender, EventArgs e )
    {
      DoNavigate();
      this.Close();
    }

    /// <summary>
    /// FileName is cleared so callers reading it after a cancel get an empty string; Escape also
    /// triggers this, because the button is the form's CancelButton.
    /// </summary>
    private void cbCancel_Click( object sender, EventArgs e )
    {
      this.FileName = "";
      this.DialogResult = DialogResult.Cancel;
    }

    /// <summary>
    /// Both image lists are switched to 16x16 icons; the Symbole item below uses 32x32.
    /// </summary>
    private void kachelnToolStripMenuItem_Click( object sender, EventArgs e )
    {
      this.m_CustomListView.LargeImageList.ImageSize = new Size( 16, 16 );
      this.m_CustomListView.SmallImageList.ImageSize = new Size( 16, 16 );
      this.m_CustomListView.Invalidate();
    }

    private void symboleToolStripMenuItem_Click( object sender, EventArgs e )
    {
      this.m_CustomListView.LargeImageList.ImageSize = new Size( 32, 32 );
      this.m_CustomListView.SmallImageList.ImageSize = new Size( 32, 32 );
      this.m_CustomListView.Invalidate();
    }

    /// <summary>
    /// Enter navigates. After any key, if the text names an existing directory, the custom
    /// autocomplete list is refilled with its subdirectories and then its files.
    /// </summary>
    private void cobFileName_KeyDown( object sender, KeyEventArgs e )
    {
      if ( this.ReturnOrEnterPressed( e ) )
      {
        this.DoNavigate();
      }

      string filePath = cobFileName.Text;

      if ( Directory.Exists(filePath) )
      {
        cobFileName.AutoCompleteCustomSource.Clear();
        cobFileName.AutoCompleteCustomSource.AddRange(Directory.GetDirectories(filePath));
        cobFileName.AutoCompleteCustomSource.AddRange(Directory.GetFiles(filePath));
      }
    }

    /// <summary>
    /// Empty text returns at once and leaves Back unchanged. ".." moves up one level. Otherwise,
    /// with CheckFileExists on, invalid path characters abort silently. For a valid path, the
    /// directory part of the text is remembered: "C:\Temp\a.txt" is stored as "C:\Temp". An
    /// existing directory is re-read only when the list view does not have exactly one item
    /// selected.
    /// </summary>
    private void DoNavigate()
    {
      PathHistoryList pathHistoryList = m_CustomListView.PathHistoryList;
      
      string filePath = cobFileName.Text;

      if ( string.IsNullOrEmpty( filePath ) )
        return;

      if ( cobFileName.Text == @"..")
      {
        m_CustomListView.ActualDirectory = PathNavigator.GetPreviousLevelDirectory(m_CustomListView.ActualDirectory);
      }
      else if ( CheckFileExists )
      {
        if ( filePath.IndexOfAny( Path.GetInvalidPathChars() ) >= 0 )
          return;
        PathNavigator.SetLastDirectory( Path.GetDirectoryName( cobFileName.Text ) );

        if ( m_CustomListView.SingleItemSelected )
        { 
        }
        else if ( IsDirectory( filePath ) )
          m_CustomListView.ReRead( filePath );
      }

      // Back is enabled when the history has entries and Index lies between 0 and Count-1; for
      // example, Count 3 and Index 0 enable it, while Index -1 disables it.
      if ( pathHistoryList.Count > 0 && pathHistoryList.Index != -1 && pathHistoryList.Index <= pathHistoryList.Count - 1 )
        cbBack.Enabled = true;
      else
        cbBack.Enabled = false;

    }

    /// <summary>
    /// DirectoryInfo.Exists returns false both for files and for paths that do not exist.
    /// </summary>
    private bool IsDirectory( string sFileName )
    {
      DirectoryInfo di = new DirectoryInfo( sFileName );
      return di.Exists;
    }

    private void cobFileName_SelectedIndexChanged( object sender, EventArgs e )
    {

    }

    private void cbOpen_KeyDown( object sender, KeyEventArgs e )
    {

      if ( this.ReturnOrEnterPressed( e ) )
      {
      }
    }

    /// <summary>
    /// Keys.Return and Keys.Enter have the same value, so this matches the Enter key.
    /// </summary>
    private bool ReturnOrEnterPressed( KeyEventArgs e )
    {
      return e.KeyCode == Keys.Return || e.KeyCode == Keys.Return;
    }

    /// <summary>
    /// Opens the first selected file with its associated program through the shell's "open" verb
    /// and a zero owner handle; the dialog stays open.
    /// </summary>
    private void öffnenToolStripMenuItem_Click( object sender, EventArgs e )
    {
       string file = this.m_CustomListView.FirstSelectedFile;
       DLLFunction.ShellExecute( (IntPtr)0, "open", file, null, null, DLLFunction.ShowCommands.SW_SHOW );      
    }

    private void umbenennenToolStripMenuItem_Click( object sender, EventArgs e )
    {
      m_CustomListView.Rename();
    }

    /// <summary>
    /// Steps back one entry in the list view's path history and re-reads that directory.
    /// </summary>
    private void cbBack_Click( object sender, EventArgs e )
    {
      this.m_CustomListView.ReRead( this.m_CustomListView.PathHistoryList.GetPrev() );
    }

    /// <summary>
    /// Computes the parent of the current directory and re-reads the list view there.
    /// </summary>
    private void btLevelUp_Click( object sender, EventArgs e )
    {
      string previousPath = PathNavigator.GetPreviousLevelDirectory( m_CustomListView.ActualDirectory );
      this.m_CustomListView.ReRead(previousPath);
    }

    /// <summary>
    /// Switches the list view to List mode and repaints it.
    /// </summary>
    private void listeToolStripMenuItem_Click( object sender, EventArgs e )
    {
      m_CustomListView.View = View.List;
      m_CustomListView.Invalidate();
    }

    private void detailsToolStripMenuItem_Click( object sender, EventArgs e )
    {
      m_CustomListView.View = View.Details;
      m_CustomListView.Invalidate();
    }

      /// <summary>
      /// Explicit interface implementation, so callers holding an IFileDialog get the modal result
      /// of Form.ShowDialog.
      /// </summary>
      DialogResult IFileDialog.ShowDialog()
      {
          return ShowDialog();
      }
   } 
}
