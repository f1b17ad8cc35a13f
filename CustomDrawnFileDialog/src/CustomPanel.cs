/*
 * Builds a panel holding a CustomListBox with five shortcut entries, each pairing a label with a
 * PathNavigator target and an icon loaded from disk. The panel paints its own solid blue
 * background, and ListBox exposes the inner list to the owning code.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace CustomDrawnFileDialog
{
	internal class CustomPanel:Panel
	{
		private CustomListBox m_CustomListBox = new CustomListBox();

		public CustomPanel()
		{
			// Docking to fill with this panel as parent makes the list cover the whole client
			// area.
			m_CustomListBox.Dock       = DockStyle.Fill;
			m_CustomListBox.Parent     = this;
			// Images are loaded from the FolderDialogIcons folder beside the program, or Image.FromFile
			// throws and the panel is not built. A \r\n in a label splits it across two lines.
			m_CustomListBox.Items.Add(new CListBoxItem("verwendete\r\nDokumente",PathNavigator.Recent,Image.FromFile(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "FolderDialogIcons/recentdocuments.gif"))));
			m_CustomListBox.Items.Add(new  CListBoxItem("Desktop",PathNavigator.Desktop,Image.FromFile(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "FolderDialogIcons/Desktop.gif"))));
			m_CustomListBox.Items.Add(new  CListBoxItem("Eigene Dateien",PathNavigator.MyDocuments,Image.FromFile(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "FolderDialogIcons/MyDocuments.png"))));
			m_CustomListBox.Items.Add(new  CListBoxItem("Arbeitsplatz",PathNavigator.MyComputer,Image.FromFile(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "FolderDialogIcons/workplace.gif"))));
			m_CustomListBox.Items.Add(new  CListBoxItem("Netzwerk-\r\numgebung",PathNavigator.Network,Image.FromFile(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "FolderDialogIcons/network.gif"))));
			this.DoubleBuffered = true;
		}

		public CustomListBox ListBox
		{
			get
			{
				return m_CustomListBox;
			}
		}

		/// <summary>
		/// The base method is not called, so only the blue fill is drawn, limited to the clip
		/// rectangle being repainted.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			e.Graphics.FillRectangle(new SolidBrush(Color.Blue),e.ClipRectangle);
		}
	}
}
