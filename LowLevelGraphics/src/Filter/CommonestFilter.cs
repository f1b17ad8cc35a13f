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
            m_nSizeX = _commonestFilter.m_nSizeX;
            m_nSizeY = _commonestFilter.m_nSizeY;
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
            int nRadiusX = 0;
            int nRadiusY = 0;

            Color dColorMax = Color.Transparent;

            int nDistanceMeasurement = 0;
            Color pixel = Color.Transparent;
            Color dColorInRange = Color.Transparent;

            // The window is SizeX by SizeY pixels around the centre.
            nRadiusX = m_nSizeX / 2;
            nRadiusY = m_nSizeY / 2;
            // The loop bounds leave an unprocessed border of one radius at the top and left and
            // one more pixel at the bottom and right.
            for (y = nRadiusY; y < (height - nRadiusY - 1); y++)
            {
                for (x = nRadiusX; x < (width - nRadiusX - 1); x++)
                {
                    pixel = ubPreProcess.GetPixel(x, y);
                    nDistanceMeasurement = int.MaxValue;
                    for (int s = -nRadiusY; s <= nRadiusY; s++)
                    {
                        for (int t = -nRadiusX; t <= nRadiusX; t++)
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
