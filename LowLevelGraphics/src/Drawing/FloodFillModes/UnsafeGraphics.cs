 
/*
 * Declares a two-colour predicate delegate and IFill, which fills an UnsafeBitmap from an (x, y)
 * seed.
 */
using System.Drawing;
 
using LowLevelGraphics.Drawing.FloodFillModes;

namespace LowLevelGraphics.Drawing.FloodFillModes
{
	public delegate bool FloodFillModeCheckCheck(Color _color1, Color _color2);

	public interface IFill
	{
		void Fill(UnsafeBitmap _bitmap, int _nX, int _nY, Color _color);
	}
}
