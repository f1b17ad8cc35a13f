namespace LowLevelGraphics.ViolaJones
{
  /// <summary>
  /// Adds read-only Height and Width to IBuffer, with T limited to value types.
  /// </summary>
  public interface IImage2D<T> : IBuffer<T>
  where T : struct
  {
    int Height { get; }
    int Width { get; }
  }
}
