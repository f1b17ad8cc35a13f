namespace LowLevelGraphics.ImageFormats.SVG
{
  /// <summary>
  /// Base of every node of the SVG document that TypeFactory creates (shapes, strokes, symbols).
  /// </summary>
  public abstract class Element
  {
    protected Element()
    {
    }
  }
}
