namespace LowLevelGraphics.ImageFormats
{
  /// <summary>
  /// UNKNOWN is -1, so default(HorizontalTransferOrder), 0, is RIGHT, not UNKNOWN.
  /// </summary>
  public enum HorizontalTransferOrder
  {
    UNKNOWN = -1,
    RIGHT = 0,
    LEFT = 1
  }
}
