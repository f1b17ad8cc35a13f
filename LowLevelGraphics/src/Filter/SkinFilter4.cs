/*
 * Turns the image into a gray map of the Cr component of YCbCr. Each pixel's Cr is clamped below
 * at 0 and truncated to an int gray level. Any value above 10 is then raised to white, so the
 * result is white where Cr exceeds 10 and a dark gray from 0 to 10 elsewhere.
 */
using System.Drawing;
using LowLevelGraphics.ColorSpaces;

namespace LowLevelGraphics.Filter
{
    public class SkinFilter4 : BaseForeBackgroundColorFilter
    {
        public SkinFilter4()
        {
        }

        internal SkinFilter4( SkinFilter4 _skinFilter4 )
        {
        }

        public override UnsafeBitmap Execute( UnsafeBitmap _bitmap )
        {
            UnsafeBitmap bitmap = _bitmap;
            Color colorCur = Color.Transparent;
            double cbcrSum = 0;
            int m_height = bitmap.Height;
            int m_Width = bitmap.Width;
            int y = 0;
            int x = 0;

            Color clrCur = Color.Transparent;

            for ( y = 0; y < m_height; y++ )
            {
                for ( x = 0; x < m_Width; x++ )
                {
                    clrCur = bitmap.GetPixel( x, y );
                    var ycbcr = new YCbCr( clrCur );
                    // Only Cr is used, despite the variable's name.
                    cbcrSum = ycbcr.Cr;
                    if ( ycbcr.Cr < 0.0 )
                    {
                        cbcrSum = 0.0;
                    }

                    // When Cr exceeds 10 this write is replaced just below, so only levels 0..10
                    // survive here. For example, Cr 7.6 gives gray 7 and Cr 12 gives 255.
                    bitmap.SetPixel( x, y, Color.FromArgb( ( int )cbcrSum, ( int )cbcrSum, ( int )cbcrSum ) );
                    if ( cbcrSum > 10.0 )
                    {
                        cbcrSum = 255.0;
                        bitmap.SetPixel( x, y, Color.FromArgb( ( int )cbcrSum, ( int )cbcrSum, ( int )cbcrSum ) );
                    }
                }
            }

            return _bitmap;
        }

        public override object Clone()
        {
            return new SkinFilter4( this );
        }
    }
}
