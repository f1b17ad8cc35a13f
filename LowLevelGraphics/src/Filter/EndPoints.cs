/*
 * Keeps a foreground pixel only when exactly two of its neighbours are foreground and six are
 * background. The neighbours come from Definitions.EnvironmentPointListClockwise. Every other
 * pixel is written as background. Neighbours are read from a clone made before the scan, so pixels
 * already rewritten never change the counts for later ones.
 */
using System.Drawing;

namespace LowLevelGraphics.Filter
{

    public class EndPoints : BaseForeBackgroundColorFilter
    {
        public EndPoints() { }

        internal EndPoints(EndPoints _endPoints) { }

        #region IFilter Members
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            int x = 0;
            int y = 0;
            int height = _bitmap.Height;
            int width = _bitmap.Width;
            Color[] _matrixColors = new Color[8];
            UnsafeBitmap img = (UnsafeBitmap)_bitmap.Clone();
            int env1Pixel = 0;
            int env0Pixel = 0;


            for (y = 0; y < height; y++)
            {
                for (x = 0; x < width; x++)
                {

                    _matrixColors = Segmentation.GetEnvironmentPixelColorArray(img, x, y, Definitions.EnvironmentPointListClockwise, _matrixColors);
                    Color pixColor = _bitmap.GetPixel(x, y);
                    env1Pixel = 0;
                    env0Pixel = 0;

                    foreach (Color color in _matrixColors)
                    {
                        if (color == m_ColorForeground)
                            env1Pixel++;

                        if (color == m_ColorBackground)
                            env0Pixel++;
                    }

                    // Example: a foreground pixel with counts 2 and 6 stays foreground. Counts 1
                    // and 7, or a background pixel with 2 and 6, give background. A neighbour of
                    // any third colour counts toward neither.
                    _bitmap.SetPixel(x, y, (env1Pixel == 2 && env0Pixel == 6 && pixColor == m_ColorForeground) ? m_ColorForeground : m_ColorBackground);
                }


            }
            img.Dispose();
            return _bitmap;
        }
        #endregion

        #region ICloneable Members

        public override object Clone()
        {
            return new EndPoints(this);
        }
        #endregion
    }
}
