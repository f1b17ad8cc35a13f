namespace LowLevelGraphics.Filter
{
  /// <summary>
  /// Parity of an image line (row 0 is even).
  /// </summary>
  public enum DeinterlaceLine
  {
    Even = 0,
    Odd = 1
  }
}
