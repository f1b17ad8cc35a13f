namespace LowLevelGraphics.ImageFormats
{
  /// <summary>
  /// UNKNOWN is 0, so a default or unset value reads as UNKNOWN.
  /// </summary>
  public enum FirstPixelDestination
  {
    UNKNOWN = 0,
    TOP_LEFT = 1,
    TOP_RIGHT = 2,
    BOTTOM_LEFT = 3,
    BOTTOM_RIGHT = 4
  }
}
