/*
 * Declares an empty public class whose parameterless constructor sets no state.
 */
using LowLevelGraphics;

namespace RemoteScriptingLibrary
{
	public class LibraryStub
	{
		public LibraryStub()
		{
		}
	}//class


}//namespace
