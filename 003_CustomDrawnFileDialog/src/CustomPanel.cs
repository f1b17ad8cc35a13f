using System.Drawing;
using System.Windows.Forms;

namespace CustomDrawnFileDialog
{
	internal class CustomPanel:Panel
	{
		private CustomListBox m_CustomListBox = new CustomListBox();

		public CustomPanel()
		{
			m_CustomListBox.Dock       = DockStyle.Fill;
			m_CustomListBox.Parent     = this;
			// Images are loaded relative to the working directory, so the FolderDialogIcons folder
			// must be found there or Image.FromFile throws and the panel is not built. A \r\n in a
			// label splits it across two lines.
			m_CustomListBox.Items.Add(new CListBoxItem("verwendete\r\nDokumente",PathNavigator.Recent,Image.FromFile("FolderDialogIcons\\recentdocuments.gif")));
			m_CustomListBox.Items.Add(new  CListBoxItem("Desktop",PathNavigator.Desktop,Image.FromFile("FolderDialogIcons\\Desktop.gif")));
			m_CustomListBox.Items.Add(new  CListBoxItem("Eigene Dateien",PathNavigator.MyDocuments,Image.FromFile("FolderDialogIcons\\MyDocuments.png")));
			m_CustomListBox.Items.Add(new  CListBoxItem("Arbeitsplatz",PathNavigator.MyComputer,Image.FromFile("FolderDialogIcons\\workplace.gif")));
			m_CustomListBox.Items.Add(new  CListBoxItem("Netzwerk-\r\numgebung",PathNavigator.Network,Image.FromFile("FolderDialogIcons\\network.gif")));
			this.DoubleBuffered = true;
		}

		public CustomListBox ListBox
		{
			get
			{
				return m_CustomListBox;
			}
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			// Only the clip rectangle is painted, which keeps repaints cheap; a new brush is
			// created on every paint.
			e.Graphics.FillRectangle(new SolidBrush(Color.Blue),e.ClipRectangle);
		}
	}
}
