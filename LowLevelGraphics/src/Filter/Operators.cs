namespace LowLevelGraphics.Filter
{
  /// <summary>
  /// Eight members numbered 0 to 7, with Undefined last at value 7.
  /// </summary>
  public enum Operators
  {
    Biswas,
    Drago,
    Fattal,
    Linear,
    Reinhard05,
    Schlick,
    Stockham,
    Undefined,
  }
}
