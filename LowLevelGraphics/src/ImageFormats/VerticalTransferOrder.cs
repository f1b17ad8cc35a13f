namespace LowLevelGraphics.ImageFormats
{
  public enum VerticalTransferOrder
  {
    /// <summary>
    /// UNKNOWN is -1, so default(VerticalTransferOrder), 0, is BOTTOM, not UNKNOWN.
    /// </summary>
    UNKNOWN = -1,
    BOTTOM = 0,
    TOP = 1
  }
}
