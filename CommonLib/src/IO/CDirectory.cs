/*
 * Derives from CFileType without adding any members.
 */
namespace CommonLib.IO
{
    public class CDirectory : CFileType
    {
    }
}
