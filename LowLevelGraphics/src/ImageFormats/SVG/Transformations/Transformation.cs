/*
 * Abstract base for transformations; its protected constructor lets only subclasses create
 * instances.
 */
namespace LowLevelGraphics.ImageFormats.SVG.Transformations
{
  public abstract class Transformation
  {
    protected Transformation()
    {

    }
  }
}
