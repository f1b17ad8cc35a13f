namespace LowLevelGraphics.Filter
{
  /// <summary>
  /// Fourteen choices numbered 0 to 13, MUL first and CHANNELSUM last.
  /// </summary>
  public enum EXPERIMENTAL1
  {
    MUL,
    R,
    G,
    B,
    A,
    SUM,
    BRIGHTNESS,
    LUMINANCE,
    GRAYVALUE,
    HUE,
    SATURATION,
    DEFAULT,
    TOARGB,
    CHANNELSUM,
  }

}
