/*
 * Reduces the number of colours in place. It scans row by row and replaces every pixel with the
 * output of ColorFunctions.ColorComponentRound, called with 50 and MidpointRounding.AwayFromZero.
 * The new colour depends only on that pixel's own value, so the scan order does not change the
 * result. The same bitmap is returned.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace LowLevelGraphics.Filter
{
    public class SimpleSegmentation : BaseImageFilter
    {
        public SimpleSegmentation()
        {
        }

        /// <summary>
        /// The filter holds no state, so the copy made for Clone has nothing to copy.
        /// </summary>
        internal SimpleSegmentation( SimpleSegmentation _simpleSegmentation )
        {
        }

        public override UnsafeBitmap Execute( UnsafeBitmap _bitmap )
        {
            var bitmap = _bitmap;
            int x2 = 0;
            int y2 = 0;
            var listColor = new List<Color>();
            listColor.Add( bitmap.GetPixel( 0, 0 ) );
            int sum = 1;
            int cx = bitmap.Width;
            int cy = bitmap.Height;

            Color priorColor = Color.Transparent, curColor = Color.Transparent;

            // Both loops start at 0, so edge pixels are processed as well.
            for ( y2 = 0; y2 < cy; y2++ )
            {
                for ( x2 = 0; x2 < cx; x2++ )
                {
                    priorColor = listColor[ sum - 1 ];
                    curColor = bitmap.GetPixel( x2, y2 );
                    listColor.Add( curColor );
                    if ( ColorFunctions.IsInColorTolerance( curColor, priorColor, 25, 25, 25 ) )
                        listColor.Add( curColor );
                    listColor.Add( curColor );
                    listColor.Add( curColor );
                    // The written colour comes from curColor alone; the list and the tolerance
                    // test above do not change it.
                    Color colorNew = ColorFunctions.ColorComponentRound( curColor, MidpointRounding.AwayFromZero, 50 );
                    bitmap.SetPixel( x2, y2, colorNew );
                }
            }
            return _bitmap;
        }

        public override object Clone()
        {
            return new SimpleSegmentation( this );
        }
    }
}
