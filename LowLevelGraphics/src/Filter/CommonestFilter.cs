using System.Drawing;

namespace LowLevelGraphics.Filter
{
    public class CommonestFilter : BaseImageFilter
    {
        protected int m_nSizeX = 3;
        protected int m_nSizeY = 3;
        public CommonestFilter()
        {
            
        }

        internal CommonestFilter(CommonestFilter _commonestFilter)
        {
        }

        public int SizeX
        {
            get
            {
                return m_nSizeX;
            }
            set
            {
                m_nSizeX = value;
            }
        }

        public int SizeY
        {
            get
            {
                return m_nSizeY;
            }
            set
            {
                m_nSizeY = value;
            }
        }

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            // Neighbours are read from this snapshot so already-replaced pixels do not feed into
            // later ones.
            UnsafeBitmap ubPreProcess = (UnsafeBitmap)_bitmap.Clone();
            
            int width = _bitmap.Width;
            int height = _bitmap.Height;
            int x = 0;
            int y = 0;
            int nRadius = 0;

            Color dColorMax = Color.Transparent;

            int nDistanceMeasurement = 0;
            Color pixel = Color.Transparent;
            Color dColorInRange = Color.Transparent;

            // The radius is fixed at 7; SizeX and SizeY are not read here.
            nRadius = 7;
            // The loop bounds leave an unprocessed border of 7 pixels at the top and left and 8 at
            // the bottom and right; images smaller than 16 pixels in a dimension are returned
            // unchanged.
            for (y = nRadius; y < (height - nRadius - 1); y++)
            {
                for (x = nRadius; x < (width - nRadius - 1); x++)
                {
                    pixel = ubPreProcess.GetPixel(x, y);
                    nDistanceMeasurement = int.MaxValue;
                    // Offsets run from -7 to 6, so the window is 14x14 and asymmetric around the
                    // centre.
                    for (int s = -nRadius; s < nRadius; s++)
                    {
                        for (int t = -nRadius; t < nRadius; t++)
                        {
                            int m_x = x + t;
                            int m_y = y + s;
                            if (m_x == x && m_y == y)
                                continue;
                            dColorMax = ubPreProcess.GetPixel(m_x, m_y);
                            int nDistance = ColorFunctions.DistanceSquared(pixel, dColorMax);
                            if (nDistance < nDistanceMeasurement)
                            {
                                // A perfect match is stored and ends the search for this pixel.
                                nDistanceMeasurement = nDistance;
                                dColorInRange = dColorMax;
                                if (nDistance == 0)
                                    break;
                            }
                        }
                        if (nDistanceMeasurement == 0)
                            break;
                    }
                    // dColorInRange is not reset for each pixel, so when no neighbour is stored
                    // the previous pixel's choice, or Transparent, is written.
                    _bitmap.SetPixel(x, y, dColorInRange);
                }
            }
            return _bitmap;
        }

        public override object Clone()
        {
            return new CommonestFilter(this);
        }
    }
}
