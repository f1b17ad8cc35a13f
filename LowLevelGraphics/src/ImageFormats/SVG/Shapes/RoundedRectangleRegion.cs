using System.Drawing;
using System.Drawing.Drawing2D;

namespace LowLevelGraphics.ImageFormats.SVG.Shapes
{
  /// <summary>
  /// Builds the region of a rectangle with rounded corners.
  /// </summary>
  public class RoundedRectangleRegion
  {
    public RoundedRectangleRegion()
    {
    }

    /// <summary>
    /// Region of _rectangle with each corner rounded by a quarter circle of the given radius
    /// (the radius is limited to half the shorter side).
    /// </summary>
    public Region GetRoundedRect(RectangleF _rectangle, int _nRadius)
    {
      float fDiameter = 2 * _nRadius;
      if (fDiameter > _rectangle.Width) fDiameter = _rectangle.Width;
      if (fDiameter > _rectangle.Height) fDiameter = _rectangle.Height;

      GraphicsPath graphicsPath = new GraphicsPath();
      if (fDiameter <= 0)
      {
        graphicsPath.AddRectangle(_rectangle);
        return new Region(graphicsPath);
      }

      graphicsPath.AddArc(_rectangle.X, _rectangle.Y, fDiameter, fDiameter, 180, 90);
      graphicsPath.AddArc(_rectangle.Right - fDiameter, _rectangle.Y, fDiameter, fDiameter, 270, 90);
      graphicsPath.AddArc(_rectangle.Right - fDiameter, _rectangle.Bottom - fDiameter, fDiameter, fDiameter, 0, 90);
      graphicsPath.AddArc(_rectangle.X, _rectangle.Bottom - fDiameter, fDiameter, fDiameter, 90, 90);
      graphicsPath.CloseFigure();
      return new Region(graphicsPath);
    }
  }
}
