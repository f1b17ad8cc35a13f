namespace LowLevelGraphics.Filter
{
  /// <summary>
  /// Seven reducing choices, PIXELLATE 0 as default, RIGHT_BOTTOM_EDGE 6 as last.
  /// </summary>
  public enum REDUCINGMODE
  {
    PIXELLATE,
    AVERAGE,
    SQUARE_CENTER,
    LEFT_TOP_EDGE,
    RIGHT_TOP_EDGE,
    LEFT_BOTTOM_EDGE,
    RIGHT_BOTTOM_EDGE,

  }
}
