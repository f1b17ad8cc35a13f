/*
 * Text shape holding a string, empty by default, and a font that defaults to 10-point Arial. The
 * one-argument constructors set either the string or the location.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace LowLevelGraphics.ImageFormats.SVG.Shapes
{
  public class Text : Shape
  {
    protected string m_sText = string.Empty;
    protected System.Drawing.Font m_Font = new System.Drawing.Font("Arial", 10);

    public Text()
      : base()
    {

    }

    public Text(string _sText)
    {
      this.m_sText = _sText;
    }

    public Text(int x, int y)
    {
      // The integer Point is converted to a PointF for Location.
      this.Location = (System.Drawing.PointF)new System.Drawing.Point(x, y);
    }

    public System.Drawing.Font Font
    {
      get { return m_Font; }
      set { m_Font = value; }
    }
    
    public string TextString
    {
      get { return m_sText; }
      set { m_sText = value; }
    }
  }
}
