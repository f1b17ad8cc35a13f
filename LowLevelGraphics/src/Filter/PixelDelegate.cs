using System.Drawing;

namespace LowLevelGraphics.Filter
{
  /// <summary>
  /// Signature mapping a source Color at x and y to a new Color.
  /// </summary>
  public delegate Color PixelDelegate(Color sourceColor,int x,int y);
}
