using System;
using System.Collections.Generic;
using System.Drawing;
namespace LowLevelGraphics
{
    public class PointSort : IComparer<Point>
    {
        /// <summary>
        /// X and Y order ascending by a single coordinate. BothDown orders ascending by X, then Y,
        /// and BothUp orders descending by the same key.
        /// </summary>
        public enum Mode { X, Y, BothUp, BothDown };
        public PointSort(Mode mode)
        {
            currentMode = mode;
        }

        private Mode currentMode = Mode.X;

        public int Compare(Point x, Point y)
        {
            Point point1 = x;
            Point point2 = y;
            if (this.currentMode == Mode.X)
            {
                if (point1.X > point2.X)
                {
                    return 1;
                }
                else if (point1.X < point2.X)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }
            else if (this.currentMode == Mode.Y)
            {
                if (point1.Y > point2.Y)
                {
                    return 1;
                }
                else if (point1.Y < point2.Y)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }
        else
            {
                int result;
                // This combined key ranks X ahead of Y: X fills the upper 32 bits and Y the lower.
                long n = ((long)point1.X << 32) + point1.Y;
                long n1 = ((long)point2.X << 32) + point2.Y;
                if (currentMode == Mode.BothDown)
                {
                    result = n.CompareTo(n1);
                }
                else
                {
                    if (this.currentMode == Mode.BothUp)
                    {
                        result = n1.CompareTo(n);
                    }
                    else
                    {
                        // This branch cannot be reached with the four defined modes. An undefined
                        // Mode value makes every pair compare equal.
                        return 0;
                    }
                }
                return result;
            }
        }


    }
}
