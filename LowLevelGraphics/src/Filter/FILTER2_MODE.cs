namespace LowLevelGraphics.Filter
{
  /// <summary>
  /// Three choices numbered 0 to 2, FULL first and the default.
  /// </summary>
  public enum FILTER2_MODE
  {
   FULL,
    VALID,
    SAME,
  }
}
