/*
 * Symbol element type deriving from Element, with no state of its own.
 */
using LowLevelGraphics.ImageFormats.SVG.Shapes;

namespace LowLevelGraphics.ImageFormats.SVG
{
  public class Symbol: Element
  {
    public Symbol()
    {

    }
  }
}
