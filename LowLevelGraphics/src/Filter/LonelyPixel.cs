/*
 * Scans a clone, so pixels already turned to background in this sweep still count as neighbours of
 * later pixels. Each foreground pixel tests the offsets in
 * Definitions.EnvironmentPointListClockwise and stops at the first foreground neighbour.
 */
using System.Drawing;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Removes lonely pixels: a foreground pixel none of whose 8 neighbours has the foreground
    /// colour becomes background, in place. Neighbours are read from a copy.
    /// </summary>
    public class LonelyPixel : BaseForeBackgroundColorFilter
    {
        public LonelyPixel()
        {
        }

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap source = (UnsafeBitmap)_bitmap.Clone();
            int nWidth = _bitmap.Width;
            int nHeight = _bitmap.Height;
            for (int y = 0; y < nHeight; y++)
            {
                for (int x = 0; x < nWidth; x++)
                {
                    if (source.GetPixel(x, y) != m_ColorForeground) continue;
                    bool bLonely = true;
                    foreach (Point point in Definitions.EnvironmentPointListClockwise)
                    {
                        int nX = x + point.X;
                        int nY = y + point.Y;
                        // Offsets that fall outside the image count as non-foreground, so a border
                        // pixel with no foreground neighbour inside the image is removed.
                        if (nX >= 0 && nX < nWidth && nY >= 0 && nY < nHeight && source.GetPixel(nX, nY) == m_ColorForeground)
                        {
                            bLonely = false;
                            break;
                        }
                    }
                    if (bLonely) _bitmap.SetPixel(x, y, m_ColorBackground);
                }
            }
            // The clone is released once the sweep is done.
            source.Dispose();
            return _bitmap;
        }

        public override object Clone()
        {
            return new LonelyPixel();
        }
    }
}
