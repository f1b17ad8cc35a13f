namespace LowLevelGraphics.Filter
{
  /// <summary>
  /// Seven normalization choices numbered 0 to 6, RGB being the default.
  /// </summary>
  public enum Normalization_Mode
  {
    RGB,
    YCbCr,
    YPbPr,
    YUV,
    RGBUseRange,
    RGBSQrt,
    MINMAXRGB,
  }
}
