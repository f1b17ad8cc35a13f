/*
 * Straight-line shape. The start point is the inherited location and the end point is kept in two
 * fields; both are drawn with a pen built from the style's stroke colour, join, start cap and
 * miter limit.
 */
namespace LowLevelGraphics.ImageFormats.SVG.Shapes
{
  public class Line : Shape
  {
    /// <summary>
    /// The end coordinates stay at -1 until the four-argument constructor sets them.
    /// </summary>
    protected float m_nX2 = -1.0f;
    protected float m_nY2 = -1.0f;

    public Line()
    {
    }

    public Line(float x1, float y1, float x2, float y2)
    {
      this.Location = new System.Drawing.PointF(x1, y1);
      m_nX2 = x2;
      m_nY2 = y2;
    }

    public override void Draw(System.Drawing.Graphics g)
    {
      System.Drawing.Color col = this.Style.StrokeColor;
      System.Drawing.Brush brush = new System.Drawing.SolidBrush(col);
      System.Drawing.Pen pen = new System.Drawing.Pen(brush);
      pen.LineJoin = this.Style.LineJoin;
      pen.StartCap = this.Style.LineCap;
      pen.MiterLimit = this.Style.Miterlimit;

      g.DrawLine(pen, this.Location.X, this.Location.Y, m_nX2, m_nY2);
      pen.Dispose();
    }
  }

}
