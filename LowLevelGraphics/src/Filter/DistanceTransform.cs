/*
 * Builds an integer grid, 0 on background pixels and a large value elsewhere, then sweeps it
 * twice: a forward raster pass takes the minimum over neighbours already finished above and to the
 * left, and a backward pass does the same from below and to the right. Both passes must run before
 * a final sweep writes the grid back as greys.
 */
using System;
using System.Drawing;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Distance transform of a binary picture: every pixel that is not background gets the grey
    /// value of its distance to the nearest background pixel (3-4 chamfer metric, in pixels,
    /// capped at 255); background pixels stay background. A picture without any background pixel
    /// becomes 255 everywhere. Works in place.
    /// </summary>
    public class DistanceTransform : BaseForeBackgroundColorFilter
    {
        public DistanceTransform()
        {
        }

        internal DistanceTransform(DistanceTransform _distanceTransform)
        {
            m_ColorBackground = _distanceTransform.m_ColorBackground;
        }

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            int nWidth = _bitmap.Width;
            int nHeight = _bitmap.Height;
            int nBackground = m_ColorBackground.ToArgb();
            // Half of int.MaxValue, so adding 3 or 4 to an unreached cell cannot overflow.
            int nInfinity = int.MaxValue / 2;

            int[,] aDistance = new int[nWidth, nHeight];
            for (int y = 0; y < nHeight; y++)
            {
                for (int x = 0; x < nWidth; x++)
                {
                    // Whole ARGB values are compared, so a difference in alpha alone makes a pixel
                    // foreground.
                    aDistance[x, y] = _bitmap.GetPixel(x, y).ToArgb() == nBackground ? 0 : nInfinity;
                }
            }

            // forward pass: left, upper left, up, upper right
            for (int y = 0; y < nHeight; y++)
            {
                for (int x = 0; x < nWidth; x++)
                {
                    // Raster order means the left and upper neighbours already hold this pass's
                    // values, so a distance spreads right and down in one sweep.
                    int nValue = aDistance[x, y];
                    if (x > 0) nValue = Math.Min(nValue, aDistance[x - 1, y] + 3);
                    if (y > 0)
                    {
                        nValue = Math.Min(nValue, aDistance[x, y - 1] + 3);
                        if (x > 0) nValue = Math.Min(nValue, aDistance[x - 1, y - 1] + 4);
                        if (x + 1 < nWidth) nValue = Math.Min(nValue, aDistance[x + 1, y - 1] + 4);
                    }
                    aDistance[x, y] = nValue;
                }
            }

            // backward pass: right, lower right, down, lower left
            for (int y = nHeight - 1; y >= 0; y--)
            {
                for (int x = nWidth - 1; x >= 0; x--)
                {
                    // Runs after the forward pass and carries distances left and upward, which
                    // that pass could not do.
                    int nValue = aDistance[x, y];
                    if (x + 1 < nWidth) nValue = Math.Min(nValue, aDistance[x + 1, y] + 3);
                    if (y + 1 < nHeight)
                    {
                        nValue = Math.Min(nValue, aDistance[x, y + 1] + 3);
                        if (x + 1 < nWidth) nValue = Math.Min(nValue, aDistance[x + 1, y + 1] + 4);
                        if (x > 0) nValue = Math.Min(nValue, aDistance[x - 1, y + 1] + 4);
                    }
                    aDistance[x, y] = nValue;
                }
            }

            for (int y = 0; y < nHeight; y++)
            {
                for (int x = 0; x < nWidth; x++)
                {
                    // Only background cells are 0; every other cell is at least 3.
                    if (aDistance[x, y] == 0)
                    {
                        _bitmap.SetPixel(x, y, m_ColorBackground);
                        continue;
                    }
                    // Adding 1 before dividing rounds chamfer units to pixels: 3 or 4 give 1, 6 or
                    // 7 give 2, 8 gives 3; an unreached value is capped to 255.
                    int nGray = Math.Min(255, (aDistance[x, y] + 1) / 3);
                    _bitmap.SetPixel(x, y, Color.FromArgb(nGray, nGray, nGray));
                }
            }
            return _bitmap;
        }

        public override object Clone()
        {
            return new DistanceTransform(this);
        }
    }
}
