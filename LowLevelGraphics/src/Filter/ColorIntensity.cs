/*
 * Pairs a color with an integer intensity and orders such pairs by intensity only, ascending, so a
 * default instance can serve as a List's sort comparer.
 */
#region usings

using System.Collections.Generic;
using System.Drawing;

#endregion

namespace LowLevelGraphics.Filter
{
    public struct ColorIntensity : IComparer<ColorIntensity>
    {
        public Color color;
        public int Intensity;

        public ColorIntensity(Color _color, int _nIntensity)
        {
            color = _color;
            Intensity = _nIntensity;
        }

        /// <summary>
        /// Colors are ignored, so two pairs with equal intensity compare as 0 whatever their
        /// colors.
        /// </summary>
        public int Compare(ColorIntensity x, ColorIntensity y)
        {
            if (x.Intensity > y.Intensity)
            {
                return 1;
            }
            else if (x.Intensity < y.Intensity)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }
    }
}
