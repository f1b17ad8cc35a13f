/*
 * Turns an image into a gray map of local contrast: each pixel becomes the mean color distance to
 * its neighbours, scaled so that ColorFunctions.MaxDistance maps to 255. Execute collects every
 * new value in a dictionary keyed by position and writes them only after the scan. That way each
 * distance is measured against the original neighbour colors and not against grays already
 * written.
 */
#region usings

using System;
using System.Collections.Generic;
using System.Drawing;
using LowLevelGraphics.ColorSpaces;

#endregion

namespace LowLevelGraphics.Filter
{
    public class DistanceFilter : BaseImageFilter
    {
        /// <summary>
        /// default ctor
        /// </summary>
        public DistanceFilter() : this(DISTANCE_MODE.CUSTOM)
        {
        }

        #region variables

        protected DISTANCE_MODE M_DISTANCEMODE = DISTANCE_MODE.CUSTOM;

        #endregion

        public DistanceFilter(DISTANCE_MODE _MODE)
        {
            M_DISTANCEMODE = _MODE;
        }

        internal DistanceFilter(DistanceFilter _distanceFilter)
        {
            M_DISTANCEMODE = _distanceFilter.M_DISTANCEMODE;
        }

        public DISTANCE_MODE DistanceMode
        {
            get { return M_DISTANCEMODE; }
            set { M_DISTANCEMODE = value; }
        }

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            Color[] c = new Color[8];
            List<Point> aPoint = Definitions.EnvironmentPointList;
            double d = 0;
            List<int> intensity = new List<int>();
            double difference = 0;
            double maxDistance = ColorFunctions.MaxDistance();
            // The divisor is taken from the initial eight-element array before
            // GetEnvironmentPixelColorArray replaces c.
            int colorCount = c.Length;
            Dictionary<Point, Color> myDictionary = new Dictionary<Point, Color>();
            int width = _bitmap.Width;
            int height = _bitmap.Height;
            Color bewohnerColor = Color.Transparent;
            Color pixel = Color.Transparent;
            int y = 0;
            int x = 0;
            for (y = 0; y < height; y++)
                for (x = 0; x < width; x++)
                {
                    bewohnerColor = _bitmap.GetPixel(x, y);
                    c = Segmentation.GetEnvironmentPixelColorArray(_bitmap, x, y, aPoint, c);
                    d = 0;
                    foreach (Color col in c)
                    {
                        d += ColorFunctions.Distance(col, bewohnerColor);
                    }
                    // The mean distance is multiplied by 255/maxDistance.
                    difference = ((d/colorCount)*(255.0/maxDistance));
                    int grayValue = (int) difference;
                    // Values of 255 or more are clamped to 255 before the gray color is built.
                    if (grayValue >= 255)
                    {
                        intensity.Add(grayValue);
                        grayValue = 255;
                    }
                    pixel = Color.FromArgb(grayValue, grayValue, grayValue);
                    // Each position is added exactly once, since the scan visits every pixel once.
                    myDictionary.Add(new Point(x, y), pixel);
                }
            intensity.Sort();
            Point pos = Point.Empty;
            // Writing only after the full scan keeps the reads above free of results.
            foreach (KeyValuePair<Point, Color> kvp in myDictionary)
            {
                pos = kvp.Key;
                _bitmap.SetPixel(pos.X, pos.Y, kvp.Value);
            }
            return _bitmap;
        }

        public override object Clone()
        {
            return new DistanceFilter(this);
        }
    }
}
