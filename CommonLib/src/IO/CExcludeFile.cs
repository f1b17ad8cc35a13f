/*
 * Declares an empty public class in the IO namespace.
 */
namespace CommonLib.IO
{
    public class CExcludeFile
    { 
    }
}
