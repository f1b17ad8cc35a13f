namespace LowLevelGraphics.ViolaJones
{
  /// <summary>
  /// A horizontal 2d image of float.
  /// </summary>
  public interface IImage2DFloat : IImage2D<float>
  {
    /// <summary>
    /// Is this buffer normalized (have a 1 area under the curve).
    /// </summary>
    bool Normalized { get; set; }
  }
}
