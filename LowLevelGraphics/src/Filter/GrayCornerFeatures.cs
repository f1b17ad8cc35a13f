using System.Drawing;

namespace LowLevelGraphics.Filter
{
  /// <summary>
  /// Groups a point with three float values, all held as private fields.
  /// </summary>
  public struct GrayCornerFeatures
  {
    private Point Position;
    private float Orientation;
    private float Angle;
    private float GrayLevelIntensity;
  }
}
