/*
 * Copies the picture into a boolean grid, then repeats passes of two sub-steps that strip boundary
 * pixels approved by IsRemovable, until a whole pass removes nothing. The grid is then written
 * back. Any colour whose ARGB differs from the background counts as set. In each sub-step,
 * removals are collected first and applied afterwards, so every test in that sub-step sees the
 * same grid.
 */
using System.Collections.Generic;
using System.Drawing;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Thins every region that is not background down to a one pixel wide skeleton (Zhang-Suen).
    /// Skeleton pixels get the foreground colour, all others the background colour. Works in place.
    /// </summary>
    public class Skeletonize : BaseForeBackgroundColorFilter
    {
        public Skeletonize()
        {
        }

        internal Skeletonize(Skeletonize _skeletonize)
        {
            m_ColorForeground = _skeletonize.m_ColorForeground;
            m_ColorBackground = _skeletonize.m_ColorBackground;
        }

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            int nWidth = _bitmap.Width;
            int nHeight = _bitmap.Height;
            int nBackground = m_ColorBackground.ToArgb();

            // The extra rows and columns stay false, so IsRemovable can read all eight neighbours
            // of an edge pixel without bounds checks. Grid indices are picture indices + 1.
            bool[,] aSet = new bool[nWidth + 2, nHeight + 2];
            for (int y = 0; y < nHeight; y++)
            {
                for (int x = 0; x < nWidth; x++)
                {
                    aSet[x + 1, y + 1] = _bitmap.GetPixel(x, y).ToArgb() != nBackground;
                }
            }

            List<Point> aRemove = new List<Point>();
            bool bChanged = true;
            // A pass continues only if at least one pixel was removed, and set pixels are finite,
            // so the loop ends.
            while (bChanged)
            {
                bChanged = false;
                for (int nStep = 0; nStep < 2; nStep++)
                {
                    aRemove.Clear();
                    for (int y = 1; y <= nHeight; y++)
                    {
                        for (int x = 1; x <= nWidth; x++)
                        {
                            if (aSet[x, y] && IsRemovable(aSet, x, y, nStep))
                            {
                                aRemove.Add(new Point(x, y));
                            }
                        }
                    }
                    // Applying the removals after the scan keeps the result independent of scan
                    // order.
                    foreach (Point point in aRemove)
                    {
                        aSet[point.X, point.Y] = false;
                    }
                    bChanged |= aRemove.Count > 0;
                }
            }

            for (int y = 0; y < nHeight; y++)
            {
                for (int x = 0; x < nWidth; x++)
                {
                    // Every pixel is rewritten, so surviving pixels of any original colour all
                    // become the foreground colour.
                    _bitmap.SetPixel(x, y, aSet[x + 1, y + 1] ? m_ColorForeground : m_ColorBackground);
                }
            }
            return _bitmap;
        }

        /// <summary>
        /// Zhang-Suen test: 2..6 set neighbours, exactly one 0-to-1 change around the pixel, and
        /// (step 0) P2*P4*P6 = 0 and P4*P6*P8 = 0 or (step 1) P2*P4*P8 = 0 and P2*P6*P8 = 0.
        /// </summary>
        private static bool IsRemovable(bool[,] _aSet, int x, int y, int _nStep)
        {
            // P2..P9 clockwise from north
            bool[] p = new bool[] {
                _aSet[x, y - 1], _aSet[x + 1, y - 1], _aSet[x + 1, y], _aSet[x + 1, y + 1],
                _aSet[x, y + 1], _aSet[x - 1, y + 1], _aSet[x - 1, y], _aSet[x - 1, y - 1] };
            // nCount is the number of set neighbours. nTransitions counts false-to-true steps
            // around the ring, and the modulo closes it from P9 back to P2. Example: with only P2
            // and P3 set there are 2 neighbours and one transition (P9 to P2).
            int nCount = 0;
            int nTransitions = 0;
            for (int i = 0; i < 8; i++)
            {
                if (p[i]) nCount++;
                if (!p[i] && p[(i + 1) % 8]) nTransitions++;
            }
            // Requiring 2 or more neighbours keeps line ends and lone pixels. Capping at 6 keeps
            // interior pixels. More than one transition means the pixel links separate parts.
            if (nCount < 2 || nCount > 6 || nTransitions != 1)
            {
                return false;
            }
            // p[0], p[2], p[4] and p[6] are north, east, south and west. Step 0 passes when east
            // or south is empty, or when north and west both are, so it peels south-east edges;
            // step 1 mirrors this for north-west edges.
            if (_nStep == 0)
            {
                return !(p[0] && p[2] && p[4]) && !(p[2] && p[4] && p[6]);
            }
            return !(p[0] && p[2] && p[6]) && !(p[0] && p[4] && p[6]);
        }

        public override object Clone()
        {
            return new Skeletonize(this);
        }
    }
}
