/*
 * Base for the gradient types. It carries an identifier string that starts empty and is read and
 * written through ID.
 */
using LowLevelGraphics.ImageFormats.SVG.Shapes;

namespace LowLevelGraphics.ImageFormats.SVG
{
  public abstract class Gradient
  {
    protected string m_sID = string.Empty;

    public Gradient()
    {
    }

    public string ID
    {
      get { return m_sID; }
      set { m_sID = value; }
    }
  }
}
