namespace LowLevelGraphics.SeamCarving
{
  /// <summary>
  /// Three comparison choices; Total is 0 and the default, DiffBias is 2.
  /// </summary>
  public enum ComparisonMethod
  {
    Total,
    Average,
    DiffBias
  }
}
