namespace LowLevelGraphics.SeamCarving
{
  /// <summary>
  /// Three direction choices, Vertical 0 as default, Optimal 2 as last.
  /// </summary>
  public enum Direction
  {
    Vertical,
    Horizontal,
    Optimal
  }
}
