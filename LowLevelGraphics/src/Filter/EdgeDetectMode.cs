namespace LowLevelGraphics.Filter
{
  /// <summary>
  /// Values start at 1, so default(EdgeDetectMode) is 0, which is unnamed.
  /// </summary>
  public enum EdgeDetectMode
  {
    EDGE_DETECT_KIRSH = 1,
    EDGE_DETECT_PREWITT = 2,
    EDGE_DETECT_SOBEL = 3,
  }
}
