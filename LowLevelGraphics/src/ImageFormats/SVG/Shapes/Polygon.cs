/*
 * Closed polygon shape that keeps its vertices as PointD values. Draw rounds each vertex up to a
 * whole-pixel Point, fills the polygon with the fill colour, then outlines it with the stroke
 * colour and width.
 */
using System.Collections.Generic;
using System.Drawing;

namespace LowLevelGraphics.ImageFormats.SVG.Shapes
{
  public class Polygon : Shape
  {
    protected List<PointD> m_aPoint = new List<PointD>();

    public Polygon()
    {
    }

    public Polygon(List<PointD> _aPoint)
    {
      // The caller's list is stored by reference, so later changes to that list show up in the
      // drawn shape.
      this.m_aPoint = _aPoint;
    }

    public List<PointD> Points
    {
      get { return this.m_aPoint; }
      set { this.m_aPoint = value; }
    }

    public override void Draw(Graphics g)
    {
      List<Point> _aPoint = new List<Point>();
      foreach (PointD p in m_aPoint)
        _aPoint.Add(Point.Ceiling(PointD.Ceiling(p)));
      System.Drawing.SolidBrush br = new System.Drawing.SolidBrush(this.Style.FillColor);
      g.FillPolygon(br, _aPoint.ToArray());
      br.Dispose();
      System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(this.Style.StrokeColor);
      System.Drawing.Pen p2 = new System.Drawing.Pen(brush, this.Style.StrokeWidth);
      g.DrawPolygon(p2, _aPoint.ToArray());
      p2.Dispose();
      brush.Dispose();
    }
  }
}
