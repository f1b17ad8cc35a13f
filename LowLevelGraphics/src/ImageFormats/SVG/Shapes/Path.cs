/*
 * Shape that draws a prebuilt GraphicsPath, first filled with the style's fill colour and then
 * outlined with its stroke colour and width. TypeFactory supplies the path through the internal
 * GraphicsPath property.
 */
namespace LowLevelGraphics.ImageFormats.SVG.Shapes
{
  public class Path : Shape
  {
    protected System.Drawing.Drawing2D.GraphicsPath m_GraphicsPath = null;

    public Path() : base()
    {
      // A new path defaults to black fill and stroke; TypeFactory then replaces the whole Style
      // object.
      m_Style.FillColor = System.Drawing.Color.Black;
      m_Style.StrokeColor = System.Drawing.Color.Black;
    }

    public override void Draw(System.Drawing.Graphics g)
    {
      System.Drawing.Brush br = new System.Drawing.SolidBrush(this.Style.FillColor);
      System.Drawing.Pen p = new System.Drawing.Pen(new System.Drawing.SolidBrush(this.Style.StrokeColor), this.Style.StrokeWidth);
      g.FillPath(br, m_GraphicsPath);
      g.DrawPath(p, m_GraphicsPath);
      p.Dispose();
      br.Dispose();
    }

    internal System.Drawing.Drawing2D.GraphicsPath GraphicsPath
    {
      get { return this.m_GraphicsPath; }
      set { this.m_GraphicsPath = value; }
    }
  }
}
