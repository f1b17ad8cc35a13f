/*
 * Axis-aligned rectangle shape with optional corner radii. The constructor takes the top-left
 * corner, size and radii, where -1 stands for an absent radius. Draw fills a
 * RoundedRectangleRegion built from Rx when either radius exceeds 1, and otherwise fills and
 * outlines a plain rectangle.
 */
namespace LowLevelGraphics.ImageFormats.SVG.Shapes
{
  [System.Diagnostics.DebuggerDisplay("X: {X}, Y: {Y}, Width: {m_fWidth}, Height: {m_fHeight}, Rx: {m_fRx}, Ry: {m_fRy}")]
  public class Rectangle : Shape
  {
    /// <summary>
    /// Size and radii start at -1. TypeFactory also passes -1 for a missing rx or ry, which keeps
    /// Draw on the square-cornered branch.
    /// </summary>
    protected float m_fWidth = -1.0f;
    protected float m_fHeight = -1.0f;
    protected float m_fRx = -1.0f;
    protected float m_fRy = -1.0f;

    public Rectangle()
    { 
    }

    public Rectangle(float x, float y, float width, float height, float rx, float ry)
    {
      this.X = x;
      this.Y = y;
      m_fWidth = width;
      m_fHeight = height;
      m_fRx = rx;
      m_fRy = ry;
    }

    /// <summary>
    /// Width of the rectangle
    /// </summary>
    public float Width
    {
      get { return m_fWidth; }
      set { m_fWidth = value; }
    }

    /// <summary>
    /// Height of the rectangle
    /// </summary>
    public float Height
    {
      get { return m_fHeight; }
      set { m_fHeight = value; }
    }

    /// <summary>
    /// Rx radius x
    /// </summary>
    public float Rx
    {
      get { return m_fRx; }
      set { m_fRx = value; }
    }

    /// <summary>
    /// Ry radius y
    /// </summary>
    public float Ry
    {
      get { return m_fRy; }
      set { m_fRy = value; }
    }

    /// <summary>
    /// Draw element to Graphics
    /// </summary>
    public override void Draw(System.Drawing.Graphics g)
    {
      // Rounded corners are chosen when either radius is above 1: rx 5 with ry -1 takes this
      // branch, while rx 1 with ry 1 takes the plain one.
      if (m_fRx > 1.0f || m_fRy > 1.0f)
      {
        System.Drawing.Brush Brush = new System.Drawing.SolidBrush(this.Style.FillColor);
        System.Drawing.Pen pen = new System.Drawing.Pen(Brush, this.Style.StrokeWidth);
        RoundedRectangleRegion res = new RoundedRectangleRegion();
        // Only Rx reaches the region builder, truncated to an int, so 4.8 becomes 4; Ry serves
        // just to choose the branch.
        System.Drawing.Region newRegion = res.GetRoundedRect(new System.Drawing.RectangleF(this.X, this.Y, m_fWidth, m_fHeight), (int)m_fRx);
        g.FillRegion(Brush, newRegion);
        Brush.Dispose();
        pen.Dispose();
      }
      else
      {
        System.Drawing.Brush Brush = new System.Drawing.SolidBrush(this.Style.FillColor);
        System.Drawing.Pen pen = new System.Drawing.Pen(new System.Drawing.SolidBrush(this.Style.StrokeColor), this.Style.StrokeWidth);

        // The box is filled first and then outlined in the stroke colour, so the edge is drawn
        // over the fill.
        g.FillRectangle(Brush, X, Y, m_fWidth, m_fHeight);
        g.DrawRectangle(pen, X, Y, m_fWidth, m_fHeight);
        Brush.Dispose();
        pen.Dispose();
      }
    }
  }
}
