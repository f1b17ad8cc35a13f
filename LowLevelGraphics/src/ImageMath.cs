using System;
using System.Drawing;

namespace LowLevelGraphics
{
    /// <summary>
    /// Geometry and value helpers.
    /// </summary>
    public static class ImageMath
    {
        public const double HALF_PI = Math.PI / 2;

        /// <summary>
        /// A line through a point with the given direction (angle in radians).
        /// </summary>
        public class Vector
        {
            protected PointF m_Point = PointF.Empty;
            protected float m_fAngle = 0;

            public Vector(PointF _point, float _fAngle)
            {
                m_Point = _point;
                m_fAngle = _fAngle;
            }

            public PointF Point
            {
                get { return m_Point; }
            }

            public float Angle
            {
                get { return m_fAngle; }
            }
        }

        /// <summary>
        /// _nValue limited to [_nMin, _nMax].
        /// </summary>
        public static int Clamp(int _nValue, int _nMin, int _nMax)
        {
            return _nValue < _nMin ? _nMin : _nValue > _nMax ? _nMax : _nValue;
        }

        /// <summary>
        /// Angle (radians) of the direction from _point1 to _point2.
        /// </summary>
        public static float GetAngle(PointF _point1, PointF _point2)
        {
            return (float)Math.Atan2(_point2.Y - _point1.Y, _point2.X - _point1.X);
        }

        public static double GetDistance(PointF _point1, PointF _point2)
        {
            double dX = _point2.X - _point1.X;
            double dY = _point2.Y - _point1.Y;
            return Math.Sqrt(dX * dX + dY * dY);
        }

        /// <summary>
        /// Intersection of the two lines; PointF.Empty if they are parallel.
        /// </summary>
        public static PointF GetIntersection(Vector _vector1, Vector _vector2)
        {
            double dX1 = Math.Cos(_vector1.Angle), dY1 = Math.Sin(_vector1.Angle);
            double dX2 = Math.Cos(_vector2.Angle), dY2 = Math.Sin(_vector2.Angle);
            double dDenominator = dX1 * dY2 - dY1 * dX2;
            if (Math.Abs(dDenominator) < 1e-9) return PointF.Empty;
            double dT = ((_vector2.Point.X - _vector1.Point.X) * dY2 - (_vector2.Point.Y - _vector1.Point.Y) * dX2) / dDenominator;
            return new PointF((float)(_vector1.Point.X + dT * dX1), (float)(_vector1.Point.Y + dT * dY1));
        }
    }
}
