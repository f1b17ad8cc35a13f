/*
 * Exposes line-ending characters as static properties for the FTP code; Lf and CrLf both return
 * the single line-feed character.
 */
namespace CommonLib.Networking.FTP
{
    /// <summary>
    /// Summary description for CFTPConstants
    /// </summary>
    public class CControlChars
    {

        public CControlChars()
        {
        }

        public static char Lf
        {
            get
            {
                return '\n';
            }
        }

        public static char CrLf
        {
            get
            {
                return '\n';
            }
        }
    }
}
