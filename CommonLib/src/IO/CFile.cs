using System.Windows.Forms;

namespace CommonLib.IO
{
	/// <summary>
	/// Summary description for CFile.
	/// </summary>
    public class CFile: CFileType
	{
		/// <summary>
		/// Concrete file type over the empty CFileType base. It carries no state of its own.
		/// </summary>
		public CFile()
		{
		}
	}
}
