/*
 * Kinds of FTP listing entry that CIO branches on when clearing or pruning folders.
 */
namespace CommonLib.Networking.FTP
{
    public enum FTPDIRECTORYENTRYTYPE : int
    {
        FILE = 0,
        DIRECTORY = 1,
        FOLDER = 2,
        UNDEFINED = 3,
        NONE = 4,
        UNKNOWN = 5
    }
}
