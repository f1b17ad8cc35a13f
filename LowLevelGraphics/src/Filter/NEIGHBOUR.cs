namespace LowLevelGraphics.Filter
{
  /// <summary>
  /// FOUR is 0 and EIGHT is 1, so casting to int doesn't give 4 or 8.
  /// </summary>
  public enum NEIGHBOUR
  {
    FOUR,
    EIGHT,
  }

}
