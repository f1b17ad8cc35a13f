/*
 * Marks vertical colour continuity. In each column, every pair of vertically adjacent pixels is
 * compared using per-channel tolerances. Both pixels of a matching pair are marked white, and both
 * pixels of a differing pair black. A pixel keeps the first mark it receives, so its mark comes
 * from the pair with the pixel above it, or for row 0 from the pair with the pixel below. Marks
 * are written only after the scan, so every comparison reads the original colours. A one-row image
 * is left unchanged.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

namespace LowLevelGraphics.Filter
{
    public class VerticalLines :  BaseImageFilter
    {
        public VerticalLines() : this( 10, 10, 10, true )
        {

        }

        protected bool  m_bReplaceColors = true;
        /// <summary>
        /// Per-channel tolerances passed to ColorFunctions.IsInColorTolerance. Each defaults to 10.
        /// </summary>
        protected int   nR = 10;
        protected int   nG = 10;
        protected int   nB = 10;

        public VerticalLines( int _nR, int _nG, int _nB, bool _bReplaceColors )
        {
            nR              = _nR;
            nG              = _nG;
            nB              = _nB;
            m_bReplaceColors = _bReplaceColors;
        }

        internal VerticalLines( VerticalLines _verticalLines )
        {
            nR              = _verticalLines.nR;
            nG              = _verticalLines.nG;
            nB              = _verticalLines.nB;
            m_bReplaceColors = _verticalLines.m_bReplaceColors;
        }

        public bool ReplaceColors
        {
            get
            {
                return m_bReplaceColors;
            }
            set
            {
                m_bReplaceColors = value;
            }
        }

        public int R
        {
            get
            {
                return nR;
            }
            set
            {
                nR = value;
            }
        }

        public int G
        {
            get
            {
                return nG;
            }
            set
            {
                nG = value;
            }
        }

        public int B
        {
            get
            {
                return nB;
            }
            set
            {
                nB = value;
            }
        }

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap bitmap = (UnsafeBitmap)_bitmap;
            // Maps each point to its mark. The ContainsKey checks keep the first mark a point
            // receives.
            Dictionary<Point, Color> l = new Dictionary<Point, Color>();
            Color color = Color.Transparent;
            int height = bitmap.Height;
            int width  = bitmap.Width;
            int i = 0;
            int j = 0;
            Color c1 = Color.Transparent;
            Color c2 = Color.Transparent;

            // i runs over columns (X) and j over rows (Y). j stops at height - 2 because j + 1 is
            // also read.
            for ( i = 0; i < width; ++i )
            {
                for ( j = 0; j < height - 1; ++j )
                {
                    c1 = bitmap.GetPixel( i, j );
                    c2 = bitmap.GetPixel( i, j + 1 );

                    if ( ColorFunctions.IsInColorTolerance( c1, c2, nR, nG, nB ) )
                    {
                        if( m_bReplaceColors )
                        {
                            color = Color.White;
                        }
                        else
                        {
                            color = c1;
                        }

                        // Example in one column with grays 50, 55 and 90, where the tolerance
                        // accepts 50 against 55 but not 55 against 90. Rows 0 and 1 become white,
                        // and row 2 becomes black, since row 1 already holds white.
                        if( !l.ContainsKey( new Point( i, j ) ) )     l.Add( new Point( i, j ),     Color.White );
                        if( !l.ContainsKey( new Point( i, j + 1 ) ) ) l.Add( new Point( i, j + 1 ), Color.White );
                    }
                    else
                    {
                        if( !l.ContainsKey( new Point( i, j ) ) )     l.Add( new Point( i, j ),     Color.Black );
                        if( !l.ContainsKey( new Point( i, j + 1 ) ) ) l.Add( new Point( i, j + 1 ), Color.Black );
                    }
                }
            }

            // Writing after the scan keeps earlier writes from affecting later comparisons.
            foreach( var a in l )
            {
                bitmap.SetPixel( a.Key.X, a.Key.Y, a.Value );
            }

            return _bitmap;
        }

        public override object Clone()
        {
            return new VerticalLines( this );
        }
    }
}
