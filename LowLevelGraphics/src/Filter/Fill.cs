/*
 * Sets a background pixel to the foreground colour when all eight of its neighbours are
 * foreground, which closes single-pixel holes in a two-colour image. Neighbours are read from a
 * clone taken before the scan, while changes are written to the input bitmap. As a result, a pixel
 * filled earlier does not count as foreground for the neighbours tested after it. The clone is
 * disposed after the scan, and the input bitmap is returned.
 */
using System.Drawing;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// This is a Binary filter
    /// It fills holes which are one pixel wide
    /// </summary>
    public class Fill : BaseForeBackgroundColorFilter
    {
        #region methods
        /// <summary>
        /// Constructor
        /// </summary>
        public Fill ()
        {
        }

        /// <summary>
        /// Copies both colours so that a clone tests and fills with the same pair.
        /// </summary>
        internal Fill ( Fill _fill )
        {
            m_ColorForeground = _fill.m_ColorForeground;
            m_ColorBackground = _fill.m_ColorBackground;
        }

        /// <summary>
        /// Execute the filter
        /// </summary>
        /// <param name="_bitmap"></param>
        /// <returns></returns>
        public override UnsafeBitmap Execute ( UnsafeBitmap _bitmap )
        {
            int x = 0;
            int y = 0;
            int pixelY = _bitmap.Height;
            int pixelX = _bitmap.Width;
            Color[] neighbourColors = new Color[8];   // 8 = Count of ClockwisePointDirection
            UnsafeBitmap resultBitmap = (UnsafeBitmap) _bitmap.Clone();
            int count = 0;

            for ( y = 0 ; y < pixelY; y++ )
            {
                for ( x = 0 ; x < pixelX; x++ )
                {
                    // The same array is passed in and returned for every pixel. Its slot order
                    // follows Definitions.EnvironmentPointListClockwise.
                    neighbourColors = Segmentation.GetEnvironmentPixelColorArray ( resultBitmap, x, y, Definitions.EnvironmentPointListClockwise, neighbourColors );
                    count = 0;
                    foreach ( Color p in neighbourColors )
                    {
                        if ( p == m_ColorForeground )
                            count++;
                    }

                    // For example, a background pixel with seven foreground neighbours and one
                    // background neighbour stays background.
                    if ( _bitmap.GetPixel ( x, y ) == m_ColorBackground && count == 8 )
                    {
                        _bitmap.SetPixel ( x, y, m_ColorForeground );
                    }
                }
            }
            resultBitmap.Dispose ();
            return _bitmap;
        }

        /// <summary>
        /// Return a copy of this instance
        /// </summary>
        /// <returns></returns>
        public override object Clone ()
        {
            return new Fill ( this );
        }
        #endregion
    }
}
