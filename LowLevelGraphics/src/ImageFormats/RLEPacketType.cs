namespace LowLevelGraphics.ImageFormats
{
  public enum RLEPacketType
  {
    /// <summary>
    /// RAW is 0 and RUN_LENGTH is 1, each set explicitly.
    /// </summary>
    RAW = 0,
    RUN_LENGTH = 1
  }
}
