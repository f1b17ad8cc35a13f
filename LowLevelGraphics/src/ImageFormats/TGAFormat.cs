namespace LowLevelGraphics.ImageFormats
{
  /// <summary>
  /// UNKNOWN is 0, so an unset field reads as UNKNOWN.
  /// </summary>
  public enum TGAFormat
  {
    UNKNOWN = 0,
    ORIGINAL_TGA = 100,	/* Original TGA format, without TVS 2.0 (Truevision)
                           extensions. */
    NEW_TGA = 200,		/* New TGA format, with TVS 2.0 extensions. */
  }
}
