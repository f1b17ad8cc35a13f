/*
 * Holds radial gradient data. It adds a stop colour to the inherited identifier, and the colour
 * stays transparent until StopColor sets it.
 */
using System.Drawing;
using LowLevelGraphics.ImageFormats.SVG.Shapes;

namespace LowLevelGraphics.ImageFormats.SVG
{
  public class RadialGradient : Gradient
  {
    protected System.Drawing.Color m_StopColor = System.Drawing.Color.Transparent;
    public RadialGradient()
    {
    }

    public System.Drawing.Color StopColor
    {
      get { return m_StopColor; }
      set { m_StopColor = value; }
    }
  }
}
