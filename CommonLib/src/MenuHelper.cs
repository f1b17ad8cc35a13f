using System;
using System.Collections;
using System.Windows.Forms;
using System.Diagnostics;

namespace CommonLib
{	
	public class MenuHelper
	{		
		/// <summary>
		/// Parallel to m_saFormatsAllDesc: SupportedMenuBuild reads both arrays with the same
		/// index, so they must keep the same length and order.
		/// </summary>
		private String[] m_saFormatsAll = 
			new String[] {DataFormats.Bitmap,DataFormats.CommaSeparatedValue,DataFormats.Dib,
							 DataFormats.Dif,DataFormats.EnhancedMetafile,DataFormats.FileDrop,
							 DataFormats.Html,DataFormats.Locale,DataFormats.MetafilePict,
							 DataFormats.OemText,DataFormats.Palette,
							 DataFormats.PenData,DataFormats.Riff,DataFormats.Rtf,
							 DataFormats.Serializable,DataFormats.StringFormat,
							 DataFormats.SymbolicLink,DataFormats.Text,DataFormats.Tiff,
							 DataFormats.UnicodeText,DataFormats.WaveAudio};

		private String[] m_saFormatsAllDesc = 
			new String[] {"Bitmap","CommaSeparatedValue","Dib",
							 "Dif","EnhancedMetafile","FileDrop",
							 "Html","Locale","MetafilePict",
							 "OemText","Palette",
							 "PenData","Riff","Rtf",
							 "Serializable","StringFormat",
							 "SymbolicLink","Text","Tiff",
							 "UnicodeText","WaveAudio"};

		private Menu m_IDataObjectFormatsMenu = null;
		private Menu m_DataFormatsSupportedMenu = null;
		
		/// <summary>
		/// Konstruktor.
		/// </summary>
		/// <param name="_menuFormats"></param>
		/// <param name="_menuSupported"></param>
		public MenuHelper(Menu _menuFormats, Menu _menuSupported)
		{
			m_IDataObjectFormatsMenu = _menuFormats;
			m_DataFormatsSupportedMenu = _menuSupported;
		}
		
		/// <summary>
		/// Baut das Menu, das die Formate enthält, die das IDataObject zurückliefert.
		/// </summary>
		/// <param name="iData"></param>
		public void FormatMenuBuild(IDataObject iData)
		{
			String[] saNativeData;
			String[] saConvertableData;

			saNativeData = iData.GetFormats(false);
			saConvertableData = iData.GetFormats(true);

			// 10 is only the initial capacity; the table grows as needed.
			Hashtable htable = new Hashtable(10);

			//entfernen des alten Menüeintrags
			this.m_IDataObjectFormatsMenu.MenuItems.Clear();
			
			// Baue eine Hashtable auf, die sowohl die nativen als auch die konvertierbaren Formate enthält.
			// Format = Key, Value = der Typ (native/konvertierbar)
			// Zunächst die konvertierten Formate

			int i =0;
			// Converted formats go in first so the native pass can mark formats found in both
			// lists. Add throws if a format appears twice.
			for(;i<=saConvertableData.GetUpperBound(0);i++) htable.Add(saConvertableData[i], "Converted");

			// Jetzt die nativen
			i =0;
			for(;i<=saNativeData.GetUpperBound(0);i++)
			{
				if(htable.Contains(saNativeData[i])== true) htable[saNativeData[i]] = "Native/Converted";
				else htable.Add(saNativeData[i], "Native");
			}

			// Jetzt wird das Menu gebaut
			foreach(DictionaryEntry de in htable)
			{
				// Hashtable enumeration order is unspecified, so the menu items don't follow the
				// order returned by GetFormats.
				MenuItem mi = new MenuItem(de.Key.ToString() + "\t" + de.Value.ToString());
				this.m_IDataObjectFormatsMenu.MenuItems.Add(mi);
			}
		}

		/// <summary>
		/// Startet den voreingestellten Browser mit _sLink als URL
		/// </summary>
		/// <param name="_sLink"></param>
		public void OpenLink(String _sLink)
		{			
			// Any failure, such as no handler for the link, is shown in a message box instead of
			// being thrown to the caller.
			try
			{
				Process.Start(_sLink);
			}
			catch(Exception exc)
			{
				MessageBox.Show(null, exc.ToString(), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// Baut das Menu, welches die vom Clipboard unterstzützen Formate anzeigt.
		/// </summary>
		/// <param name="iData"></param>
		public void SupportedMenuBuild(IDataObject iData)
		{			
			//entfernen des alten Menüeintrags
			this.m_DataFormatsSupportedMenu.MenuItems.Clear();
			
			for(int i=0;i<=this.m_saFormatsAll.GetUpperBound(0);i++)
			{
				MenuItem mi = new MenuItem(this.m_saFormatsAllDesc[i]);

				// Items whose format is not available stay unchecked.
				if(iData.GetDataPresent(this.m_saFormatsAll[i]) == true) mi.Checked = true;

				this.m_DataFormatsSupportedMenu.MenuItems.Add(mi);				
			}
		}
	}
}
