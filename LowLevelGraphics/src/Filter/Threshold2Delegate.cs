namespace LowLevelGraphics.Filter
{
  /// <summary>
  /// Signature combining three byte channel values into one byte result.
  /// </summary>
  public delegate byte Threshold2Delegate(byte r, byte g, byte b);
}
