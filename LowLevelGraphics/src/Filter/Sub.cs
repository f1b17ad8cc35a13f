/*
 * Subtracts pixel by pixel. Process with two bitmaps subtracts the second from the first, either
 * as gray levels or per RGB channel depending on M_PROCESSING_MODE. The other two overloads
 * subtract a constant from every channel. Each Process writes into a new bitmap sized from the
 * first input and leaves the inputs unchanged. m_bClipColor, set true by default, decides whether
 * negative results are clamped.
 */
using System.Drawing;

namespace LowLevelGraphics.Filter
{
    public class Sub : BaseImageFilter, ITwoSourceFilter
    {
        public Sub()
        {
            // Defaults are clipping on and gray-level subtraction.
            m_bClipColor = true;
            M_PROCESSING_MODE = PROCESSING_MODE.GrayValue;
        }

        /// <summary>
        /// The per-pixel operation is chosen once, before the loops, through this delegate type.
        /// </summary>
        protected delegate Color ColorCalculationDelegate( Color color1, Color color2 );

        internal Sub( Sub _sub )
        {
            m_bClipColor = _sub.m_bClipColor;
            M_PROCESSING_MODE = _sub.M_PROCESSING_MODE;
        }

        public override UnsafeBitmap Execute( UnsafeBitmap _bitmap )
        {
            UnsafeBitmap temp = ( UnsafeBitmap )_bitmap.Clone();
            // Subtracts the image from a copy of itself and returns the result of Process.
            return Process( temp, _bitmap );
        }

        /// <summary>
        /// The loops use the first bitmap's size, so the second must be at least as large.
        /// </summary>
        public UnsafeBitmap Process( UnsafeBitmap _bitmap1, UnsafeBitmap _bitmap2 )
        {
            int x = 0;
            int y = 0;
            int cx = _bitmap1.Width;
            int cy = _bitmap1.Height;

            UnsafeBitmap bitmapResult = ( UnsafeBitmap )new Bitmap( cx, cy );
            Color clrCur1 = Color.Transparent;
            Color clrCur2 = Color.Transparent;
            Color clrResult = Color.Transparent;

            ColorCalculationDelegate ColorCalculationDelegate = null;
            // GrayColor and GrayValue both use GraySub. A mode not listed leaves the delegate
            // null, and Invoke then throws on the first pixel.
            switch ( M_PROCESSING_MODE )
            {
                case PROCESSING_MODE.GrayColor :
                case PROCESSING_MODE.GrayValue :
                    ColorCalculationDelegate = GraySub;
                    break;
                case PROCESSING_MODE.Color:
                    ColorCalculationDelegate = ColorSub;
                    break;
            }

            for ( y = 0; y < cy; y++ )
            {
                for ( x = 0; x < cx; x++ )
                {
                    clrCur1 = _bitmap1.GetPixel( x, y );
                    clrCur2 = _bitmap2.GetPixel( x, y );
                    clrResult = ColorCalculationDelegate.Invoke(clrCur1, clrCur2);
                    bitmapResult.SetPixel( x, y, clrResult );
                }
            }
            return bitmapResult;
        }

        /// <summary>
        /// With clipping, each channel is clamped to 0..255 on both sides, so a negative constant
        /// (which adds) also stays in range. For example, R 10 with constant 30 gives 0, and R 240
        /// with constant -30 gives 255.
        /// </summary>
        public UnsafeBitmap Process( UnsafeBitmap _bitmap1, int _nConstant )
        {
            int x = 0;
            int y = 0;
            int cx = _bitmap1.Width;
            int cy = _bitmap1.Height;

            UnsafeBitmap bitmapResult = ( UnsafeBitmap )new Bitmap( cx, cy );
            Color clrCur1 = Color.Transparent;
            Color clrCur2 = Color.Transparent;
            int iTempB = -1;
            int iTempG = -1;
            int iTempR = -1;

            for ( y = 0; y < cy; y++ )
            {
                for ( x = 0; x < cx; x++ )
                {
                    clrCur1 = _bitmap1.GetPixel( x, y );
                    // Channels are subtracted one at a time and alpha is kept; without clipping, a
                    // value outside 0..255 makes Color.FromArgb throw.
                    iTempR = clrCur1.R - _nConstant;
                    iTempG = clrCur1.G - _nConstant;
                    iTempB = clrCur1.B - _nConstant;
                    if ( m_bClipColor )
                    {
                        iTempR = System.Math.Max( 0, System.Math.Min( 255, iTempR ) );
                        iTempG = System.Math.Max( 0, System.Math.Min( 255, iTempG ) );
                        iTempB = System.Math.Max( 0, System.Math.Min( 255, iTempB ) );
                    }
                    bitmapResult.SetPixel( x, y, Color.FromArgb( clrCur1.A, iTempR, iTempG, iTempB ) );
                }
            }
            return bitmapResult;
        }

        /// <summary>
        /// A byte constant can only lower a channel, so only the lower clamp is needed: 40 - 100 =
        /// -60 becomes 0. Alpha is not passed, so the result is opaque.
        /// </summary>
        public UnsafeBitmap Process( UnsafeBitmap _bitmap1, byte _bConstant )
        {
            int x = 0;
            int y = 0;
            int cx = _bitmap1.Width;
            int cy = _bitmap1.Height;

            UnsafeBitmap bitmapResult = ( UnsafeBitmap )new Bitmap( cx, cy );
            Color clrCur1 = Color.Transparent;
            Color clrCur2 = Color.Transparent;
            int iTempB = -1;
            int iTempG = -1;
            int iTempR = -1;

            for ( y = 0; y < cy; y++ )
            {
                for ( x = 0; x < cx; x++ )
                {
                    clrCur1 = _bitmap1.GetPixel( x, y );
                    iTempR = ( int )( clrCur1.R - _bConstant );
                    iTempG = ( int )( clrCur1.G - _bConstant );
                    iTempB = ( int )( clrCur1.B - _bConstant );
                    if ( m_bClipColor )
                    {
                        if ( iTempR < 0 ) iTempR = 0;
                        if ( iTempG < 0 ) iTempG = 0;
                        if ( iTempB < 0 ) iTempB = 0;
                    }
                    bitmapResult.SetPixel( x, y, Color.FromArgb( iTempR, iTempG, iTempB ) );
                }
            }
            return bitmapResult;
        }

        /// <summary>
        /// Subtracts the ColorFunctions.Gray values of the two colours and writes the result as an
        /// opaque gray. With clipping off, a negative difference makes Color.FromArgb throw.
        /// </summary>
        protected Color GraySub( Color color1, Color color2 )
        {
            int temp = ColorFunctions.Gray( color1 ) - ColorFunctions.Gray( color2 );
            if ( m_bClipColor )
            {
                if ( temp < 0 ) temp = 0;
            }
            return Color.FromArgb( temp, temp, temp );
        }
        /// <summary>
        /// Unlike GraySub, this clamps whatever m_bClipColor is set to.
        /// </summary>
        protected Color ColorSub( Color color1, Color color2 )
        {
            // Red, green and blue are subtracted one at a time and clamped at 0; the alpha of
            // the first colour is kept.
            int tempR = System.Math.Max( 0, color1.R - color2.R );
            int tempG = System.Math.Max( 0, color1.G - color2.G );
            int tempB = System.Math.Max( 0, color1.B - color2.B );

            return Color.FromArgb( color1.A, tempR, tempG, tempB );
        }

        /// <summary>
        /// The copy keeps both the clipping flag and the processing mode.
        /// </summary>
        public override object Clone()
        {
            return new Sub( this );
        }
    }
}
