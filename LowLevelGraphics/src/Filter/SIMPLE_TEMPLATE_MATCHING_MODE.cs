namespace LowLevelGraphics.Filter
{
  /// <summary>
  /// Four template matching choices, NORMAL 0 as default, numbered 0 to 3.
  /// </summary>
  public enum SIMPLE_TEMPLATE_MATCHING_MODE
  {
    NORMAL,
    PRECACHED,
    MOST_EXACT_GRAY_MATCH,
    MOST_EXACT_COLORED_MATCH,
  }
}
