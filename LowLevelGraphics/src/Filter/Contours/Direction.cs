namespace LowLevelGraphics.Filter.Contours
{
  /// <summary>
  /// Chain-code direction of a contour step, clockwise from north (N = up, y - 1).
  /// </summary>
  public enum Direction
  {
    N,
    NE,
    E,
    SE,
    S,
    SW,
    W,
    NW
  }
}
