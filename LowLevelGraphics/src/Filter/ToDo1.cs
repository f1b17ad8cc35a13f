/*
 * Scans the bitmap in row order and compares each pixel with the one visited before it. While
 * consecutive colours stay within a tolerance of 6 per channel, a bounding rectangle grows. When a
 * comparison fails, the rectangle is stored as a red ColorRect and reset. Afterwards every stored
 * rectangle is outlined in red on the same bitmap through UnsafeGraphics.
 */
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections;

using LowLevelGraphics.Drawing;

namespace LowLevelGraphics.Filter
{
    public class ToDo1 : BaseImageFilter
    {
        public ToDo1()
        {

        }

        internal ToDo1( ToDo1 _todo1 )
        {

        }

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            List<ColorRect> Rectangles = new List<ColorRect>();
            List<ColorRect> OutRectangles = new List<ColorRect>();

            List<KeyValuePair<int, int>> Neighbours = new List<KeyValuePair<int, int>>();
            Neighbours.Add( new KeyValuePair<int, int>( -1, -1 ) ); //	à	X -1, Y -1
            Neighbours.Add( new KeyValuePair<int, int>(  0, -1 ) ); //	á	X  0, Y -1
            Neighbours.Add( new KeyValuePair<int, int>(  1, -1 ) );	//	â	X +1, Y -1
            Neighbours.Add( new KeyValuePair<int, int>( -1,  0 ) );	//	ã	X -1, Y  0
            Neighbours.Add( new KeyValuePair<int, int>(  1,  0 ) );	//	ä	X +1, Y  0
            Neighbours.Add( new KeyValuePair<int, int>( -1,  1 ) );	//	å	X -1, Y +1
            Neighbours.Add( new KeyValuePair<int, int>(  0,  1 ) );	//	æ	X  0, Y +1
            Neighbours.Add( new KeyValuePair<int, int>(  1,  1 ) );	//	ç	X +1, Y +1
            

            Hashtable hEleven = new Hashtable();

            UnsafeBitmap unsBitmap = (UnsafeBitmap)_bitmap;
            int H = 0;
            // Holds every visited colour, with pixel (0,0) added once in advance. H then always
            // equals l.Count - 1 after each add, so l[H - 1] is the previous pixel.
            List<Color> l = new List<Color>();
            l.Add( unsBitmap.GetPixel( 0, 0 ) );
            H++;
            Point pStartPixel = new Point( unsBitmap.Width / 2, unsBitmap.Height / 2 );
            Rectangle rRectangle = Rectangle.Empty;

            int nHeight = unsBitmap.Height;
            int nWidth = unsBitmap.Width;
            Color c1 = Color.Transparent;
            Color o1 = Color.Transparent;
            Color o2 = Color.Transparent;

            for( int y1 = 0; y1 < nHeight; y1++ )
            {
                for( int x1 = 0; x1 < nWidth; x1++ )
                {
                    c1 = unsBitmap.GetPixel( x1, y1 );
                    l.Add( c1 );
                    // On the first pixel l holds (0,0) twice, so (0,0) is compared with itself and
                    // always matches.
                    o1 = l[H - 1];
                    o2 = l[H];

                    // Tolerance of 6 on each of the three channels, as judged by
                    // ColorFunctions.IsInColorTolerance.
                    if( ColorFunctions.IsInColorTolerance( o1, o2, 6, 6, 6 ) == true )
                    {
                        // Rectangle.Empty marks that no run is open; the first matching pixel then
                        // starts a 1x1 rectangle.
                        if( rRectangle == Rectangle.Empty )
                        {
                            rRectangle = new Rectangle( x1, y1, 1, 1 );
                        }
                        else
                        {
                            // The union is a bounding box, so a run crossing a row end widens it.
                            // For example, a run from (width-1, 0) to (0, 1) spans x 0..width-1
                            // and y 0..1.
                            rRectangle = Rectangle.Union( rRectangle, new Rectangle( x1, y1, 1, 1 ) );
                        }
                    }
                    else
                    {
                        // The rectangle is stored even when Empty, for example after two failed
                        // comparisons in a row. The pixel that breaks the run belongs to no
                        // rectangle.
                        Rectangles.Add( new ColorRect( Color.Red, rRectangle ) );
                        rRectangle = Rectangle.Empty;
                    }
                    H++;
                }
            }

            // Draws onto _bitmap itself, so the outlines land in the returned bitmap.
            UnsafeGraphics unsGraphics = new UnsafeGraphics( _bitmap );
            for( int R = 0; R < Rectangles.Count; R++ )
            {
                Rectangle rR = Rectangles[R].Rectangle;
                int bott = Rectangles[R].Rectangle.Bottom;
                // One pass per rectangle: bott moves past its bottom.
                while( bott == rR.Bottom )
                {
                    for( int width = 0; width < Rectangles[R].Rectangle.Width; width++ )
                    {
                        unsGraphics.DrawRectangle( new Pen( Rectangles[R].Color ), Rectangles[R].Rectangle );
                    }
                    bott++;
                }
            }
            return _bitmap;
        }

        public override object Clone()
        {
            return new ToDo1( this );
        }

    }
}
