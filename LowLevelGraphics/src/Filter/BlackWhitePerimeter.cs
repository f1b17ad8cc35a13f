/*
 * Marks the outline of a binary picture in place, writing only the foreground and background
 * colours. Execute makes two passes. The first records, in a bool grid, which pixels exactly match
 * the foreground colour. The second walks every pixel again. A pixel becomes foreground only if it
 * was foreground and one of its neighbour offsets falls outside the picture or on a non-foreground
 * pixel; every other pixel is set to background.
 */
using System.Collections.Generic;
using System.Drawing;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Perimeter of a binary picture (bwperim): a foreground pixel that has at least one neighbour
    /// (by the Neighbour setting, 8 by default) outside the foreground or outside the picture stays
    /// foreground; every other pixel becomes background.
    /// </summary>
    public class BlackWhitePerimeter : BaseForeBackgroundColorFilter
    {
        public BlackWhitePerimeter()
        {
        }

        /// <summary>
        /// Used by Clone; it copies both colours and the neighbour option.
        /// </summary>
        internal BlackWhitePerimeter(BlackWhitePerimeter _blackWhitePerimeter)
        {
            m_ColorForeground = _blackWhitePerimeter.m_ColorForeground;
            m_ColorBackground = _blackWhitePerimeter.m_ColorBackground;
            m_NeighbourOption = _blackWhitePerimeter.m_NeighbourOption;
        }

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            int nHeight = _bitmap.Height;
            int nWidth = _bitmap.Width;
            int nForeground = m_ColorForeground.ToArgb();
            // Offsets (dx, dy) relative to the pixel, chosen by the Neighbour setting.
            List<Point> aNeighbour = environmentPointResolverMap[m_NeighbourOption];

            // The snapshot is needed because the second pass overwrites pixels it later reads as
            // neighbours; a pixel already set to background would otherwise turn its foreground
            // neighbours into perimeter.
            bool[,] aForeground = new bool[nWidth, nHeight];
            for (int y = 0; y < nHeight; y++)
            {
                for (int x = 0; x < nWidth; x++)
                {
                    aForeground[x, y] = _bitmap.GetPixel(x, y).ToArgb() == nForeground;
                }
            }

            for (int y = 0; y < nHeight; y++)
            {
                for (int x = 0; x < nWidth; x++)
                {
                    bool bPerimeter = false;
                    if (aForeground[x, y])
                    {
                        foreach (Point point in aNeighbour)
                        {
                            int nX = x + point.X;
                            int nY = y + point.Y;
                            // Example: in a filled 3x3 square, the centre has only foreground
                            // neighbours and becomes background. The eight other pixels each touch
                            // an outside pixel and stay foreground.
                            if (nX < 0 || nY < 0 || nX >= nWidth || nY >= nHeight || !aForeground[nX, nY])
                            {
                                bPerimeter = true;
                                break;
                            }
                        }
                    }
                    _bitmap.SetPixel(x, y, bPerimeter ? m_ColorForeground : m_ColorBackground);
                }
            }
            return _bitmap;
        }

        public override object Clone()
        {
            return new BlackWhitePerimeter(this);
        }
    }
}
