/*
 * Clears pixels whose neighbourhood looks like the tip of a line. Exactly one of neighbour slots
 * 0, 2, 4 and 6 must be foreground, and all of slots 1, 3, 5 and 7 must be background. Tests read
 * a clone made before the scan, and writes go to the input bitmap. The pixel's own colour is not
 * checked. The clone is disposed afterwards, and the input bitmap is returned.
 */
using System.Drawing;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// This is a Binary filter
    /// It finds the end points of lines
    /// </summary>
    public class Spur : BaseForeBackgroundColorFilter
    {
        #region methods
        /// <summary>
        /// Constructor
        /// </summary>
        public Spur ()
        {
              
        }

        /// <summary>
        /// Copies nothing from the source, so a clone keeps the base class's default colours rather
        /// than those of this instance.
        /// </summary>
        internal Spur ( Spur _spur)
        {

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
            int countForeGround = 0;
            int countBackGround = 0;

            for ( y = 0 ; y < pixelY; y++ )
            {
                for ( x = 0 ; x < pixelX; x++ )
                {

                    neighbourColors = Segmentation.GetEnvironmentPixelColorArray ( resultBitmap, x, y, Definitions.EnvironmentPointListClockwise, neighbourColors );
                    countForeGround = 0;
                    countBackGround = 0;

                    // Slots 0, 2, 4 and 6 and slots 1, 3, 5 and 7 are the two alternating halves
                    // of the eight-slot list from Definitions.EnvironmentPointListClockwise.
                    countForeGround += neighbourColors[0] == m_ColorForeground ? 1 : 0;
                    countForeGround += neighbourColors[4] == m_ColorForeground ? 1 : 0;
                    countForeGround += neighbourColors[6] == m_ColorForeground ? 1 : 0;
                    countForeGround += neighbourColors[2] == m_ColorForeground ? 1 : 0;

                    countBackGround += neighbourColors[1] == m_ColorBackground ? 1 : 0;
                    countBackGround += neighbourColors[3] == m_ColorBackground ? 1 : 0;
                    countBackGround += neighbourColors[5] == m_ColorBackground ? 1 : 0;
                    countBackGround += neighbourColors[7] == m_ColorBackground ? 1 : 0;

                    // For example, foreground only in slot 2 with background in all odd slots
                    // gives counts 1 and 4, so the pixel is cleared. A second foreground even slot
                    // gives 2 and leaves the pixel as it is.
                    if ( countForeGround == 1 && countBackGround == 4 )
                        _bitmap.SetPixel ( x, y, m_ColorBackground );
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
            return new Spur ( this );
        }
        #endregion
    }
}
