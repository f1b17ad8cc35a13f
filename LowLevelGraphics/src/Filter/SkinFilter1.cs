/*
 * Classifies each pixel as skin or not with fixed RGB thresholds. It paints skin pixels with the
 * foreground colour and all others with the background colour, both held by
 * BaseForeBackgroundColorFilter. The bitmap is changed in place into a two-colour mask and
 * returned.
 */
using System;
using System.Drawing;
using System.Runtime;

namespace LowLevelGraphics.Filter
{
    public class SkinFilter1 : BaseForeBackgroundColorFilter
    {
        public SkinFilter1()
        {
        }

        public SkinFilter1( Color _colorForeground, Color _colorBackground )
        {
            m_ColorForeground = _colorForeground;
            m_ColorBackground = _colorBackground;
        }

        public override UnsafeBitmap Execute( UnsafeBitmap _bitmap )
        {
            UnsafeBitmap bitmap = _bitmap;
            Color colorNew = Color.Transparent;
            // m_height holds the width and m_Width the height, so the outer loop walks rows and
            // the inner loop walks columns.
            int m_height = bitmap.Width;
            int m_Width = bitmap.Height;
            Color colorCur = Color.Transparent;
            int y = 0;
            int x = 0;

            for ( y = 0; y < m_Width; y++ )
            {
                for ( x = 0; x < m_height; x++ )
                {
                    colorCur = bitmap.GetPixel( x, y );
                    colorNew = IsSkin( colorCur ) ? m_ColorForeground : m_ColorBackground;
                    bitmap.SetPixel( x, y, colorNew );
                }
            }

            return _bitmap;
        }

        /// <summary>
        /// Example: (200, 120, 90) meets the first rule because R &gt; 95, G &gt; 40, B &gt; 20,
        /// max − min = 110 &gt; 15, |R − G| = 80 &gt; 15 and red is the largest channel.
        /// </summary>
        private bool IsSkin( Color color )
        {
            // Two rules: skin in ordinary light (strong red, blue above 20, spread above 15) or skin
            // in bright light (all channels high, red and green within 15 of each other, blue the
            // lowest).
            return ( color.R > 95 && color.G > 40 && color.B > 20 && ColorFunctions.MaxChannel( color ) - ColorFunctions.MinChannel( color ) > 15 && Math.Abs( color.R - color.G ) > 15 && color.R > color.G && color.R > color.B ) || ( color.R > 220 && color.G > 210 && color.B > 170 && Math.Abs( color.R - color.G ) <= 15 && color.R > color.B && color.G > color.B );
        }

        public override object Clone()
        {
            // The clone is built through the public constructor, which carries over both colours.
            return new SkinFilter1( m_ColorForeground, m_ColorBackground );
        }
    }
}
