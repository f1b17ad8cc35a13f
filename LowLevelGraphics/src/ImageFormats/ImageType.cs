namespace LowLevelGraphics.ImageFormats
{
  /// <summary>
  /// Byte-backed image type codes with explicit values that skip from 3 to 9.
  /// </summary>
  public enum ImageType : byte
  {
    NO_IMAGE_DATA = 0,
    UNCOMPRESSED_COLOR_MAPPED = 1,
    UNCOMPRESSED_TRUE_COLOR = 2,
    UNCOMPRESSED_BLACK_AND_WHITE = 3,
    /// <summary>
    /// Casting a byte from 4 to 8 yields an unnamed value here.
    /// </summary>
    RUN_LENGTH_ENCODED_COLOR_MAPPED = 9,
    RUN_LENGTH_ENCODED_TRUE_COLOR = 10,
    RUN_LENGTH_ENCODED_BLACK_AND_WHITE = 11
  }
}
