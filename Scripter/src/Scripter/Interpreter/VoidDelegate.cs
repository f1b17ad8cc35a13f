/*
 * Declares a callback that takes an array of string elements and returns nothing.
 */
namespace Scripter.Interpreter
{
	public delegate void VoidDelegate(string[] _aElement);
}
