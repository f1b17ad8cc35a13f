/*
 * Fills a two-column list with the properties of one picture, one row per property, in the order
 * they are added.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ImageRecognition2.Forms
{
    /// <summary>
    /// Shows size, pixel format, resolution and file format of a picture (Analysis > Image info).
    /// </summary>
    public class FormImageInfo : Form
    {
        #region Members
        private ListView listView1;
        private ColumnHeader columnHeaderName;
        private ColumnHeader columnHeaderValue;
        #endregion

        #region Constructors
        public FormImageInfo(Image _image)
        {
            // The list must exist before AddInfo adds rows, and _image must not be null.
            InitializeComponent();

            AddInfo("Width", _image.Width.ToString());
            AddInfo("Height", _image.Height.ToString());
            AddInfo("Pixel format", _image.PixelFormat.ToString());
            AddInfo("Horizontal resolution", _image.HorizontalResolution.ToString());
            AddInfo("Vertical resolution", _image.VerticalResolution.ToString());
            // ImageFormatConverter turns the RawFormat GUID into a format name for the row.
            AddInfo("Raw format", new System.Drawing.ImageFormatConverter().ConvertToString(_image.RawFormat));
            AddInfo("Flags", _image.Flags.ToString());
        }
        #endregion

        #region Methods
        private void AddInfo(string _sName, string _sValue)
        {
            // The first string fills the Property column; the second becomes the Value subitem.
            listView1.Items.Add(new ListViewItem(new string[] { _sName, _sValue }));
        }
        #endregion

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderValue = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName,
            this.columnHeaderValue});
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.Name = "listView1";
            this.listView1.TabIndex = 0;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "Property";
            this.columnHeaderName.Width = 140;
            // 
            // columnHeaderValue
            // 
            this.columnHeaderValue.Text = "Value";
            this.columnHeaderValue.Width = 160;
            // 
            // FormImageInfo
            // 
            this.ClientSize = new System.Drawing.Size(320, 180);
            this.Controls.Add(this.listView1);
            this.Name = "FormImageInfo";
            this.Text = "Image info";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
