using System;
using System.Drawing;

namespace LowLevelGraphics
{
    /// <summary>
    /// Rectangle helpers.
    /// </summary>
    public static class RectangleHelpers
    {
        /// <summary>
        /// Rectangle spanned by two corner points, in any order.
        /// </summary>
        public static Rectangle CalcRectangle(Point _point1, Point _point2)
        {
            return Rectangle.FromLTRB(Math.Min(_point1.X, _point2.X), Math.Min(_point1.Y, _point2.Y),
                Math.Max(_point1.X, _point2.X), Math.Max(_point1.Y, _point2.Y));
        }

        public static Point Center(Rectangle _rectangle)
        {
            return new Point(_rectangle.X + _rectangle.Width / 2, _rectangle.Y + _rectangle.Height / 2);
        }
    }
}
