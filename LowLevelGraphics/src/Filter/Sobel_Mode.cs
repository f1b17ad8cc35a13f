namespace LowLevelGraphics.Filter
{
  /// <summary>
  /// HORIZONTAL 0, DIAGONAL 1, VERTICAL 2; the diagonal sits between the axes.
  /// </summary>
  public enum Sobel_Mode
  {
    HORIZONTAL,
    DIAGONAL,
    VERTICAL,
  }
}
