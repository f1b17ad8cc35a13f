namespace LowLevelGraphics.Filter
{
  /// <summary>
  /// Parameterless signature returning object, so callers must cast the result themselves.
  /// </summary>
  public delegate object NoiseDelegate();
}
