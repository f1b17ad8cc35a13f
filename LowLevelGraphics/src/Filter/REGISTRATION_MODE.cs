namespace LowLevelGraphics.Filter
{
  /// <summary>
  /// Four registration choices; RGB_THREE_CHANNEL is 0, NONE is 3, not 0.
  /// </summary>
  public enum REGISTRATION_MODE
  {
    RGB_THREE_CHANNEL,
    MIX,
    ADD,
    NONE,
  }
}
