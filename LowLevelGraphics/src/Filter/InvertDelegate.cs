namespace LowLevelGraphics.Filter
{
  /// <summary>
  /// Signature turning one int value into another int, returned as result.
  /// </summary>
  public delegate int InvertDelegate(int _nValue);

}
