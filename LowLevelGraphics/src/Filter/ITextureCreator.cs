namespace LowLevelGraphics.Filter
{
  /// <summary>
  /// Returns a two-dimensional float array built from the width and size arguments.
  /// </summary>
  public interface ITextureCreator
  {
    /// <summary>
    /// Creates the specified _n width.
    /// </summary>
    /// <param name="_nWidth">Width of the _n.</param>
    /// <param name="_nSize">Size of the _n.</param>
    /// <returns></returns>
    float[,] Create(int _nWidth,int _nSize);
  }
}
