/*
 * Holds a two-dimensional point with double-precision coordinates, which can be converted to a
 * GDI+ PointF and printed as x,y.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;


namespace LowLevelGraphics
{
  [DebuggerDisplay("x = {x}, y = {y}")]
  public struct PointD
  {
    public Double x;
    public Double y;

    public PointD(Double _x, Double _y)
    {
      x = _x;
      y = _y;
    }

    public static PointD Empty
    {
      get { return new PointD(0, 0); }
    }

    /// <summary>
    /// Each coordinate is only cast to float, with no rounding to whole numbers.
    /// </summary>
    public static PointF Ceiling(PointD _pointD)
    {
      return new PointF((float)_pointD.x, (float)_pointD.y);
    }

    public override string ToString()
    {
      return string.Format("{0},{1}", x, y);
    }


  }
}
