/*
 * Signature for a yes/no test on a bitmap position and colour.
 */
using System.Drawing;

namespace LowLevelGraphics.Filter
{
  public delegate bool FloodFillFilterDelegate(UnsafeBitmap _bitmap, int _nX, int _nY, Color _color);
}
