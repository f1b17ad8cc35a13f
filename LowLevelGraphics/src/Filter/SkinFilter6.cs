/*
 * Keeps pixels whose colour falls in a skin range of a log-opponent colour space and paints all
 * other pixels black, in place. For each pixel it averages the natural logs of R, G and B. It
 * forms two log differences from them and turns those into a hue angle in degrees with Atan2. The
 * scan runs column by column, and the same bitmap is returned.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Collections;
using LowLevelGraphics.ColorSpaces;

namespace LowLevelGraphics.Filter
{
    public class SkinFilter6 : BaseImageFilter
    {
        public SkinFilter6()
        {
        }

        internal SkinFilter6( SkinFilter6 _skinFilter6 )
        {
        }

        public override UnsafeBitmap Execute( UnsafeBitmap _bitmap )
        {
            UnsafeBitmap bitmap = _bitmap;
            ArrayList arrayList = new ArrayList();
            int m_height = bitmap.Height;
            int m_Width = bitmap.Width;
            int y = 0;
            int x = 0;
            Color colorCur = Color.Transparent;

            for ( x = 0; x < m_Width; x++ )
            {
                for ( y = 0; y < m_height; y++ )
                {
                    colorCur = bitmap.GetPixel( x, y );
                    // Math.Log(0) is negative infinity, so a zero channel makes these terms
                    // infinite. Where that leads to NaN, every comparison below is false and the
                    // pixel is painted black.
                    double clsum = ( Math.Log( colorCur.R ) + Math.Log( colorCur.B ) + Math.Log( colorCur.G ) ) / 3;
                    double c1sh = Math.Log( colorCur.R ) - Math.Log( colorCur.G );
                    double c2sh = Math.Log( colorCur.B ) - ( ( Math.Log( colorCur.G ) + Math.Log( colorCur.R ) ) / 2 );
                    // Atan2 returns -180..180 degrees, so of the range test below only the lower
                    // bound of 4 can exclude a pixel.
                    double hsh = Math.Atan2( c1sh, c2sh ) * 180 / Math.PI; // convert the angle from radians to degress
                                                                           // detect skin regions using skin detection map described in the paper 
                    if ( ( clsum <= 5.0 ) && ( ( hsh >= 4 ) && ( hsh <= 255 ) ) )
                    {
                        arrayList.Add( new Point( x, y ) );
                    }
                    else
                    {
                        // A clsum limit of 5 means the geometric mean of R, G and B is at most
                        // e^5, about 148. Pure white, with ln 255 ≈ 5.54, therefore turns black.
                        bitmap.SetPixel( x, y, Color.Black );
                    }
                }
            }

            return _bitmap;
        }

        public override object Clone()
        {
            return new SkinFilter6( this );
        }
    }
}
