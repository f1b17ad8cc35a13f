/*
 * Image shape type derived from Shape; its constructor takes a position, a size and a path
 * argument.
 */
namespace LowLevelGraphics.ImageFormats.SVG.Shapes
{
  public class Image : Shape
  {
    public Image(int x, int y, int width, int height, string _sPath)
    {
    }
  }
}
