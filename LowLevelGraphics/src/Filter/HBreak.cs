/*
 * Sets a pixel to the background colour when its eight neighbours match one of two fixed
 * foreground/background patterns. Patterns are tested against a clone taken before the scan, and
 * results go to the input bitmap. So pixels cleared earlier in the scan do not change the tests
 * for later pixels. The pixel's own colour is not checked, so a background pixel that matches is
 * simply written again with background. The clone is disposed and the input bitmap is returned.
 */
using System.Drawing;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// This is a Binary filter
    /// It breaks H connections
    /// </summary>
    public class HBreak : BaseForeBackgroundColorFilter
    {
        #region methods
        /// <summary>
        /// Constructor
        /// </summary>
        public HBreak ()
        {

        }

        /// <summary>
        /// Copies both colours so that a clone matches and clears with the same pair.
        /// </summary>
        internal HBreak ( HBreak _hbreak )
        {
            this.m_ColorForeground = _hbreak.m_ColorForeground;
            this.m_ColorBackground = _hbreak.m_ColorBackground;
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

            for ( y = 0 ; y < pixelY; y++ )
            {
                for ( x = 0 ; x < pixelX; x++ )
                {
                    // The array is reused for every pixel. Slot i corresponds to entry i of
                    // Definitions.EnvironmentPointListClockwise.
                    neighbourColors = Segmentation.GetEnvironmentPixelColorArray ( resultBitmap, x, y, Definitions.EnvironmentPointListClockwise, neighbourColors );

                    // The indices refer to positions in Definitions.EnvironmentPointListClockwise.
                    // Each pattern needs six specific neighbours to be foreground and the other two to be background.
                    bool one = (
                         m_ColorForeground == neighbourColors[0] &&
                         m_ColorForeground == neighbourColors[1] &&
                         m_ColorForeground == neighbourColors[2] &&
                         m_ColorForeground == neighbourColors[4] &&
                         m_ColorForeground == neighbourColors[5] &&
                         m_ColorForeground == neighbourColors[6] &&
                         m_ColorBackground == neighbourColors[3] &&
                         m_ColorBackground == neighbourColors[7]
                         );

                    // This is the first pattern with every index moved by two, modulo 8. The
                    // foreground slots {0,1,2,4,5,6} become {2,3,4,6,7,0}, and the background
                    // slots {3,7} become {5,1}.
                    bool two = (
                         m_ColorForeground == neighbourColors[2] &&
                         m_ColorForeground == neighbourColors[3] &&
                         m_ColorForeground == neighbourColors[4] &&
                         m_ColorForeground == neighbourColors[6] &&
                         m_ColorForeground == neighbourColors[7] &&
                         m_ColorForeground == neighbourColors[0] &&
                         m_ColorBackground == neighbourColors[1] &&
                         m_ColorBackground == neighbourColors[5]
                         );

                    // A pixel that matches either pattern is cleared.
                    bool three = (one || two);


                    if ( three )
                    {
                        _bitmap.SetPixel ( x, y, m_ColorBackground );
                    }
                }
            }
            // Only the read copy is disposed. The caller still owns the returned input bitmap.
            resultBitmap.Dispose ();
            return _bitmap;
        }

        /// <summary>
        /// Return a copy of this instance
        /// </summary>
        /// <returns></returns>
        public override object Clone ()
        {
            return new HBreak ( this );
        }
        #endregion
    }
}
