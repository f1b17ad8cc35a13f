namespace LowLevelGraphics.ImageFormats
{
  /// <summary>
  /// Byte-backed flag: 0 means no colour map, 1 means one is included.
  /// </summary>
  public enum ColorMapType : byte
  {
    NO_COLOR_MAP = 0,
    COLOR_MAP_INCLUDED = 1
  }
}
