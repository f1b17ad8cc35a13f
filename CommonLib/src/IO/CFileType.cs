namespace CommonLib.IO
{
	/// <summary>
	/// Summary description for CFileType.
	/// </summary>
    public class CFileType
	{
	}
}
