using System.Drawing;

namespace LowLevelGraphics.Filter
{
  /// <summary>
  /// Signature returning the Color for one Pixel of the given bitmap.
  /// </summary>
  public delegate Color NeighbouringDelegate(UnsafeBitmap bitmap, Pixel pixel);

}
