namespace LowLevelGraphics.ImageFormats.SVG.Shapes
{
  public class Circle : Shape
  {
    protected float m_fRadius = -1.0f;
    
    public Circle()
    {
    }
    
    public Circle(float x, float y, float r)
    {
      this.Location = new System.Drawing.PointF(x, y);
      m_fRadius = r;
    }
    /// <summary>
    /// Radius
    /// </summary>
    public float Radius
    {
      get { return m_fRadius; }
      set { m_fRadius = value; }
    }

    /// <summary>
    /// Draw an element
    /// </summary>
    public override void Draw(System.Drawing.Graphics g)
    {
      // The fill brush, the stroke brush and the pen are created on every call and are all
      // disposed at the end, so each Draw leaves no GDI+ objects behind.
      System.Drawing.Brush Brush = new System.Drawing.SolidBrush(m_Style.FillColor);
      System.Drawing.Brush BrushStrokeColor = new System.Drawing.SolidBrush(m_Style.StrokeColor);
      System.Drawing.Pen pen = new System.Drawing.Pen(BrushStrokeColor, m_Style.StrokeWidth / 2);
      if (m_Style.FillColor != System.Drawing.Color.Transparent)
      {
        // Twice the radius is used as the bounding width and height and is centred on X, Y. A
        // radius of 10 at (50, 50) gives a box from (40, 40) that is 20 by 20 in size.
        g.FillEllipse(Brush, X - m_fRadius, Y - m_fRadius, m_fRadius * 2, m_fRadius * 2);
        g.DrawEllipse(pen, X - m_fRadius, Y - m_fRadius, m_fRadius * 2, m_fRadius * 2);
      }
      else
      {
        g.DrawEllipse(pen, X - m_fRadius, Y - m_fRadius, m_fRadius * 2, m_fRadius * 2);
      }
      pen.Dispose();
      BrushStrokeColor.Dispose();
      Brush.Dispose();
    }
  }
}
