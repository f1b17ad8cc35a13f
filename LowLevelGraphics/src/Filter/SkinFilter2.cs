/*
 * Marks non-skin pixels by overwriting them with the background colour. Pixels that match none of
 * the exclusion rules keep their original colour, so skin areas stay as they were. The filter
 * works in place and returns the same bitmap.
 */
using System.Drawing;
using LowLevelGraphics.ColorSpaces;

namespace LowLevelGraphics.Filter
{
    public class SkinFilter2 : BaseForeBackgroundColorFilter
    {
        public SkinFilter2()
        {
        }

        internal SkinFilter2( SkinFilter2 _skinFilter )
        {
            m_ColorBackground = _skinFilter.m_ColorBackground;
        }

        public override UnsafeBitmap Execute( UnsafeBitmap _bitmap )
        {
            UnsafeBitmap bitmap = _bitmap;
            int m_height = bitmap.Height;
            int m_Width = bitmap.Width;
            int y = 0;
            int x = 0;
            Color colorCur = Color.Transparent;

            for ( y = 0; y < m_height; y++ )
            {
                for ( x = 0; x < m_Width; x++ )
                {
                    colorCur = bitmap.GetPixel( x, y );
                    {
                        float B = colorCur.B;
                        float G = colorCur.G;
                        float R = colorCur.R;
                        // A pixel is replaced if any one rule holds: bluish or greenish with red
                        // under 180, all channels under 100, green over 200, R + G over 400, green
                        // over 150 with blue under 90, blue or green above 40% of the sum, or a
                        // cyan band. Black meets the dark rule first, so the short-circuit never
                        // reaches the ratio divisions with a zero sum. (200, 120, 90) has ratios
                        // of 0.22 and 0.29 and meets no rule, so it is kept.
                        if ( ( ( ( B > 160.0 && R < 180.0 ) && G < 180.0 ) || ( ( G > 160.0 && R < 180.0 ) && B < 180.0 ) ) || ( ( B < 100.0 && R < 100.0 ) && G < 100 ) || ( ( G > 200.0 || ( ( R + G ) > 400 ) ) || ( ( G > 150.0 && B < 90 ) || ( ( B / ( ( R + G ) + B ) > 0.4 ) || ( ( G / ( ( R + G ) + B ) ) > 0.4 ) ) ) ) || ( ( ( ( R < 102.0 && G > 100.0 ) && B > 110.0 ) && G < 140 ) && B < 160 ) )
                        {
                            bitmap.SetPixel( x, y, m_ColorBackground );
                        }
                    }
                }
            }

            return _bitmap;
        }

        public override object Clone()
        {
            return new SkinFilter2( this );
        }
    }
}
