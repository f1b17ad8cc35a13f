using System.Drawing;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// This is a Binary filter
    /// It removes isolated pixels
    /// </summary>
    public class Remove : BaseForeBackgroundColorFilter
    {
        #region methods
        /// <summary>
        /// Constructor
        /// </summary>
        public Remove ()
        {

        }

        internal Remove ( Remove _remove)
        {

        }

        /// <summary>
        /// Execute the filter
        /// </summary>
        /// <param name="_bitmap"></param>
        /// <returns></returns>
        public override UnsafeBitmap Execute ( UnsafeBitmap _bitmap )
        {
            // Counts are taken from the unchanged clone, so rewriting one pixel never changes a
            // later decision in the same pass.
            int x = 0;
            int y = 0;
            int pixelY = _bitmap.Height;
            int pixelX = _bitmap.Width;
            // The array must match the length of the four-entry point list passed below.
            Color[] neighbourColors = new Color[4];   // 4 = Count of ClockwisePointDirection using only NeighbourDirectory
            UnsafeBitmap resultBitmap = (UnsafeBitmap) _bitmap.Clone();
            int count = 0;

            for ( y = 0 ; y < pixelY; y++ )
            {
                for ( x = 0 ; x < pixelX; x++ )
                {

                    // using only NeighbourDirectory
                    neighbourColors = Segmentation.GetEnvironmentPixelColorArray ( resultBitmap, x, y, Definitions.EnvironmentPointList4Clockwise, neighbourColors );
                    count = 0;
                    foreach ( Color p in neighbourColors )
                    {
                        if ( p == m_ColorForeground )
                            count++;
                    }

                    // Only foreground pixels are touched. One whose four direct neighbours are all
                    // foreground becomes background; otherwise it stays foreground.
                    if ( _bitmap.GetPixel ( x, y ) == m_ColorForeground )
                    {
                        _bitmap.SetPixel ( x, y, (count==4) ? m_ColorBackground : m_ColorForeground);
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
            return new Remove ( this );
        }
        #endregion
    }
}
