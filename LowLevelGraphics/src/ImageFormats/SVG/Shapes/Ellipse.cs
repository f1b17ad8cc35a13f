/*
 * An ellipse shape that reuses Circle's location and first radius and adds a second radius. Draw
 * either fills the interior or, when the fill colour is transparent, strokes the outline.
 */
namespace LowLevelGraphics.ImageFormats.SVG.Shapes
{
  public class Ellipse : Circle
  {
    protected float m_nR2 = -1.0f;

    public Ellipse()
      : base()
    {
    }

    public Ellipse(float x, float y, float r1, float r2)
      : base (x, y, r1)
    {
      // The base constructor has already stored the location and first radius; these lines assign
      // them again and then set the second radius.
      this.Location = new System.Drawing.PointF(x, y);
      this.Radius = r1;
      this.Radius2 = r2;
    }  

    public float Radius2
    {
      get { return m_nR2; }
      set { m_nR2 = value; }
    }

    public override void Draw(System.Drawing.Graphics g)
    { 
      // Fill and outline are exclusive here: a non-transparent fill colour gives a filled shape
      // with no stroke, and a transparent one gives a stroked outline only.
      if(m_Style.FillColor != System.Drawing.Color.Transparent)
      {
        System.Drawing.Brush Brush = new System.Drawing.SolidBrush(m_Style.FillColor);
        // Unlike Circle, X and Y go straight in as the corner of the bounding box, and the two
        // radii go in as its width and height: rx 30 and ry 20 at (10, 10) fill a 30 by 20 box
        // starting at (10, 10).
        g.FillEllipse(Brush, X, Y, m_fRadius, m_nR2);
        Brush.Dispose();
      }
      else
      {
        System.Drawing.Pen p = new System.Drawing.Pen(new System.Drawing.SolidBrush(m_Style.StrokeColor), m_Style.StrokeWidth);
        g.DrawEllipse(p, X, Y, m_fRadius, m_nR2);
        p.Dispose();
      }
    }
  }
}
