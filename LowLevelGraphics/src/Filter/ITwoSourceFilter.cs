namespace LowLevelGraphics.Filter
{
  /// <summary>
  /// Does not extend IFilter, so two-source filters need not provide Execute or Clone.
  /// </summary>
  public interface ITwoSourceFilter
  {
    /// <summary>
    /// Processes the specified _bitmap1.
    /// </summary>
    /// <param name="_bitmap1">The _bitmap1.</param>
    /// <param name="_bitmap2">The _bitmap2.</param>
    /// <returns></returns>
    UnsafeBitmap Process(UnsafeBitmap _bitmap1, UnsafeBitmap _bitmap2);
  }
}
