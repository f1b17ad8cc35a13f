using System.Drawing;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// This filter suppress colors
    /// </summary>
    public class ColorSuppression : BaseForeBackgroundColorFilter
    {
        #region fields
        private ColorProcessing m_Delegate = null;
        #endregion

        #region methods
        /// <summary>
        /// Constructor
        /// </summary>
        public ColorSuppression()
            : this(new ColorProcessing(Suppression))
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="_delegate">ColorProcessing delegate</param>
        public ColorSuppression ( ColorProcessing _delegate)
        {
            m_Delegate = _delegate;
        }

        /// <summary>
        /// Execute the filter
        /// </summary>
        /// <param name="_bitmap"></param>
        /// <returns></returns>
        public override UnsafeBitmap Execute ( UnsafeBitmap _bitmap )
        {
            UnsafeBitmap bitmap = _bitmap;
            int width = bitmap.Width;
            int height = bitmap.Height;
            int x = 0;
            int y = 0;
            Color color = Color.Transparent;
            bool suppress = false;

            for ( y = 0 ; y < height ; y++ )
            {
                for ( x = 0 ; x < width; x++ )
                {
                    color = bitmap.GetPixel ( x, y );
                    // The delegate gets the bitmap and position as well as the colour, so a custom
                    // rule can look at neighbours. Pixels already suppressed earlier in the scan
                    // are visible to it.
                    suppress = m_Delegate ( bitmap, x, y, color );
                    if ( suppress )
                    {
                        // Suppressed pixels take the background colour of the base filter. All
                        // other pixels are left unchanged.
                        bitmap.SetPixel ( x, y, m_ColorBackground );
                    }
                }
            }

            return _bitmap;
        }

        /// <summary>
        /// Example Color Suppression
        /// Removes all colors with a brightness value smaller x 
        /// </summary>
        /// <param name="bitmap"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="color">Color to suppress</param>
        /// <returns></returns>
        private static bool Suppression ( UnsafeBitmap bitmap, int x, int y, Color color )
        {
            // GetBrightness is (max + min) / 2 / 255. Pure red (255,0,0) gives 0.5 and is kept,
            // while grey (100,100,100) gives about 0.39 and is suppressed.
            return color.GetBrightness ( ) < 0.45f;
        }

        /// <summary>
        /// Returns a copy of this instance
        /// </summary>
        /// <returns></returns>
        public override object Clone ()
        {
            // The copy uses the same delegate, but the foreground and background colours are not
            // copied here.
            return new ColorSuppression ( m_Delegate );
        }
        #endregion
    }
}
