namespace LowLevelGraphics.ImageFormats.SVG.Shapes
{
  /// <summary>
  /// NonZero is 0 and the default; EvenOdd is 1.
  /// </summary>
  public enum FillRule
  {
    NonZero,
    EvenOdd,
  }
}
