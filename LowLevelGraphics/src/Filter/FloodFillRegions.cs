/*
 * Runs a flood fill from each seed point, in list order, directly on the given bitmap. For each
 * seed it hands the fill strategy in m_AbstractFloodFill the seed's coordinates and the color
 * currently at that seed. Seeds supplied to the constructor are kept across calls, while a
 * generated grid is temporary, so every call sizes its grid to the bitmap it receives.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using LowLevelGraphics;
using LowLevelGraphics.Drawing;
using LowLevelGraphics.Drawing.FloodFillModes;
using UPixel = LowLevelGraphics.Pixel;
using LowLevelGraphics.Extensions;
using LowLevelGraphics.Histograms;
using LowLevelGraphics.ColorSpaces;

namespace LowLevelGraphics.Filter
{
    public class FloodFillRegions: BaseImageFilter
    {
        #region Members
        protected List<Point> m_aPoint = new List<Point>();
        protected AbstractFloodFill m_AbstractFloodFill = new FloodFillMode();
        #endregion
        #region ctor
        public FloodFillRegions()
        {
        }
        public FloodFillRegions(List<Point> _aPoint)
        {
            m_aPoint = _aPoint;
        }
        /// <summary>
        /// The copy shares the same seed list object and gets a new FloodFillMode rather than the
        /// source's fill mode.
        /// </summary>
        internal FloodFillRegions(FloodFillRegions _floodFillRegions)
        {
            m_aPoint = _floodFillRegions.m_aPoint;
        }

        #endregion
        #region methods

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap bitmap = _bitmap;
            UnsafeGraphics ug = new UnsafeGraphics(bitmap);


            // With no seeds given, a grid is generated; the generated seeds are removed from the
            // list after this call.
            bool bDefaultSeed = m_aPoint.Count == 0;
            if (bDefaultSeed)
            {
                CreateDefaultSeed(bitmap, 10, 10);
            }

            int nWidth = _bitmap.Height;
            int nHeight = _bitmap.Width;

            Color color = Color.Transparent;
            foreach (Point startPoint in m_aPoint)
            {
                // The color is read just before each fill, so seeds later in the list see pixels
                // already changed by earlier fills.
                color = _bitmap.GetPixel(startPoint.X, startPoint.Y);
                m_AbstractFloodFill.Fill(_bitmap, startPoint.X, startPoint.Y, color);
            }
            if (bDefaultSeed)
            {
                m_aPoint.Clear();
            }
            ug.Dispose();
            return _bitmap;
        }

        /// <summary>
        /// Seeds start at 0 and advance by the step while below the size; a 25 by 15 image with
        /// step 10 gives x 0, 10, 20 and y 0, 10, six seeds.
        /// </summary>
        private void CreateDefaultSeed(UnsafeBitmap _bitmap, int nXStep, int nYStep)
        {
            int nHeight = _bitmap.Height;
            int nWidth = _bitmap.Width;

            for (int y = 0; y < nHeight; y += nYStep)
            {
                for (int x = 0; x < nWidth; x += nXStep)
                {
                    m_aPoint.Add(new Point(x, y));
                }
            }
        }
        #endregion
        #region ICloneable Members

        public override object Clone()
        {
            return new FloodFillRegions(this);
        }
        #endregion
    }
}
