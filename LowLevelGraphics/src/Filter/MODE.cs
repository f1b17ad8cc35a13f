namespace LowLevelGraphics.Filter
{
  /// <summary>
  /// Three direction choices: HORIZONTAL 0 (default), VERTICAL 1, BOTH 2.
  /// </summary>
  public enum MODE
  {
    HORIZONTAL,
    VERTICAL,
    BOTH,
  }
}
