/*
 * Applies conservative smoothing in place: each pixel's brightness is compared with the range
 * spanned by its neighbours. Execute reads the neighbours through
 * Segmentation.GetEnvironmentPixelColorArray with the clockwise offset list and sorts them by
 * intensity with ColorIntensity. A pixel darker than all of them takes the darkest neighbour's
 * color, one brighter than all takes the brightest, and any other pixel is left unchanged. Results
 * go into the bitmap being scanned, so later pixels can see neighbours that were already changed.
 */
#region

using System.Collections.Generic;
using System.Drawing;

#endregion

namespace LowLevelGraphics.Filter
{
    public class ConservativeSmoothing : BaseImageFilter
    {
        /// <summary>
        /// Default ctor
        /// </summary>
        public ConservativeSmoothing()
        {
        }

        internal ConservativeSmoothing(ConservativeSmoothing _conservativeSmoothing)
        {
        }

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap bitmap = _bitmap;
            List<Point> aPoint = Definitions.EnvironmentPointListClockwise;
            Color[] c = new Color[8];
            List<ColorIntensity> i = new List<ColorIntensity>();
            Color col1 = Color.Transparent;
            Color col2 = Color.Transparent;
            int width = bitmap.Width;
            int height = bitmap.Height;
            int y = 0;
            int x = 0;
            for (y = 0; y < height; y++)
                for (x = 0; x < width; x++)
                {
                    col1 = bitmap.GetPixel(x, y);
                    int ip = GetIntensity(col1);
                    c = Segmentation.GetEnvironmentPixelColorArray(bitmap, x, y, aPoint, c);
                    i.Clear();
                    for (int z = 0; z < c.Length; z++)
                    {
                        i.Add(new ColorIntensity(c[z], GetIntensity(c[z])));
                    }
                    // After the ascending sort, i[0] is the darkest neighbour and i[7] is the last
                    // entry, the brightest when eight colors come back.
                    i.Sort(new ColorIntensity());
                    if (ip < i[0].Intensity)
                    {
                        bitmap.SetPixel(x, y, i[0].color);
                    }
                    else if (ip > i[7].Intensity)
                    {
                        bitmap.SetPixel(x, y, i[7].color);
                    }
                }

            return _bitmap;
        }

        private int GetIntensity(Color _color)
        {
            // GetBrightness is in 0..1, so 0.5 maps to 127 after truncation.
            return (int) (_color.GetBrightness()*255);
        }

        public override object Clone()
        {
            return new ConservativeSmoothing(this);
        }
    }
}
