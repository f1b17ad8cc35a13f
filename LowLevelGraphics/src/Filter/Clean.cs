/*
 * Turns isolated pixels into background. Each pixel that is not the background colour, and whose
 * whole neighbourhood is background, is set to background. The neighbourhood comes from the
 * NEIGHBOUR setting. Neighbour colours are read from a snapshot taken before the scan. The current
 * pixel is read from, and written to, the caller's bitmap, which is also returned.
 */
using System.Drawing;

namespace LowLevelGraphics.Filter
{
    public class Clean : BaseForeBackgroundColorFilter
    {
        /// <summary>
        /// Selects which entry of the base class's environmentPointResolverMap defines the
        /// neighbourhood; the default is EIGHT.
        /// </summary>
        protected NEIGHBOUR m_NEIGHBOUR = NEIGHBOUR.EIGHT;

        #region Constructors

        public Clean() { }

        internal Clean(Clean _clean) { }
        #endregion

        #region Properties
        public NEIGHBOUR Neighbour
        {
            get { return m_NEIGHBOUR; }
            set { m_NEIGHBOUR = value; }
        }
        #endregion

        #region IFilter Members
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            int x = 0;
            int y = 0;

            int nYMax = _bitmap.Height;
            int nXMax = _bitmap.Width;

            int nBackgroundPointNumber = 0;

            // environmentPointResolverMap comes from the base class; its count fixes the size of the array.
            int nEnvironment = environmentPointResolverMap[m_NEIGHBOUR].Count;
            Color[] newColor = new Color[nEnvironment];
            int removePix = 7;

            // Neighbours are read from this unchanged copy, so a pixel cleared earlier in the scan
            // still counts with its old colour and removals never cascade along a line.
            UnsafeBitmap bitmap = (UnsafeBitmap)_bitmap.Clone();

            for (y = 0; y < nYMax; y++)
            {
                for (x = 0; x < nXMax; x++)
                {
                    Color fg = _bitmap.GetPixel(x, y);
                    if (fg == m_ColorBackground)
                        continue;


                    // Fetches the neighbourhood colours around (x, y) from the snapshot, handing
                    // the array from the previous pixel back in.
                    newColor = Segmentation.GetEnvironmentPixelColorArray(bitmap, x, y, environmentPointResolverMap[m_NEIGHBOUR], newColor);

                    nBackgroundPointNumber = 0;

                    foreach (Color pointColorArrayElement in newColor)
                    {
                        if (pointColorArrayElement == m_ColorBackground)
                            nBackgroundPointNumber++;
                    }


                    // Only a pixel whose neighbours are all background is cleared. For example, if
                    // the map gives eight points, a count of 7 means one neighbour differs, and
                    // the pixel stays.
                    if (nBackgroundPointNumber == nEnvironment)
                    {
                        _bitmap.SetPixel(x, y, m_ColorBackground);
                    }
                }
            }

            bitmap.Dispose();
            return _bitmap;
        }
        #endregion

        #region ICloneable Members

        public override object Clone()
        {
            return new Clean(this);
        }
        #endregion
    }
}
