/*
 * Orders ColorRect items by their color's signed ToArgb value, so opaque colors (alpha 255,
 * negative ints) sort first.
 */
using System.Collections.Generic;

namespace LowLevelGraphics
{
    public class ColorRectSort : IComparer<ColorRect>
    {
        public int Compare(ColorRect c1, ColorRect c2)
        {
            if (c1.Color.ToArgb() > c2.Color.ToArgb())
                return 1;
            else if (c1.Color.ToArgb() < c2.Color.ToArgb())
                return -1;
            else
                return 0;
        }
    }
}
