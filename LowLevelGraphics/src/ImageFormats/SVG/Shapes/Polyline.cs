/*
 * Open polyline shape. Its PointD vertices are rounded up to integer Points and joined in order
 * with DrawLines, using the stroke colour and width and no fill.
 */
using System.Collections.Generic;
using System.Drawing;

namespace LowLevelGraphics.ImageFormats.SVG.Shapes
{
  public class Polyline : Shape
  {
    protected List<PointD> m_aPoint = new List<PointD>();

    public Polyline()
      : base ()
    {
    }

    public List<PointD> Points
    {
      get { return this.m_aPoint; }
      set { this.m_aPoint = value; }
    }

    public override void Draw(Graphics g)
    {
      List<Point> _aPoint = new List<Point>();
      foreach(PointD p in this.m_aPoint)
        _aPoint.Add(Point.Ceiling(PointD.Ceiling(p)));
      System.Drawing.Brush brush = new System.Drawing.SolidBrush(this.Style.StrokeColor);
      System.Drawing.Pen p2 = new System.Drawing.Pen(brush, this.Style.StrokeWidth);
      // Consecutive points are joined, so three points give two segments.
      g.DrawLines(p2, _aPoint.ToArray());
      p2.Dispose();
      brush.Dispose();
    }
  }
}
