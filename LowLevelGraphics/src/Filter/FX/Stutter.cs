/*
 * Internal class with only an empty parameterless constructor and no members.
 */
namespace LowLevelGraphics.Filter.FX
{
	internal class Stutter
	{
		public Stutter()
		{
		}
	}
}
