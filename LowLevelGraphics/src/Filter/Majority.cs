using System.Drawing;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// This is a Binary filter
    /// It fills holes that are one pixel wide
    /// and removes isolated pixels
    /// </summary>
    public class Majority : BaseForeBackgroundColorFilter
    {
        #region methods
        /// <summary>
        /// Constructor
        /// </summary>
        public Majority ()
        {

        }

        internal Majority ( Majority _majority )
        {

        }

        /// <summary>
        /// Execute the filter
        /// </summary>
        /// <param name="_bitmap"></param>
        /// <returns></returns>
        public override UnsafeBitmap Execute ( UnsafeBitmap _bitmap )
        {
            // Neighbour counts come from the unchanged clone, so the vote never depends on pixels
            // already rewritten in this pass.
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

                    neighbourColors = Segmentation.GetEnvironmentPixelColorArray ( resultBitmap, x, y, Definitions.EnvironmentPointListClockwise, neighbourColors );
                    int count = 0;
                    foreach ( Color p in neighbourColors )
                    {
                        if ( p == m_ColorForeground )
                            count++;
                    }

                    // The centre pixel is not counted. With 5 or more of the 8 neighbours in the
                    // foreground, it becomes foreground, and with 4 or fewer it becomes
                    // background. Every pixel is rewritten, so colours other than the two filter
                    // colours are replaced.
                    if ( count >= 5 )
                        _bitmap.SetPixel ( x, y, m_ColorForeground );
                    else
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
            return new Majority ( this );
        }
        #endregion
    }
}
