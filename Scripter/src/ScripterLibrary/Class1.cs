/*
 * Declares an empty public class with no members.
 */
namespace ScripterLibrary
{
    public class Class1
    {
    }
}
