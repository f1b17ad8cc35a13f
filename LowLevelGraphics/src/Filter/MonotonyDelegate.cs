namespace LowLevelGraphics.Filter
{
  /// <summary>
  /// Signature for a yes/no test given a count and coordinates.
  /// </summary>
  public delegate bool MonotonyDelegate(int nCount, int x, int y);
}
