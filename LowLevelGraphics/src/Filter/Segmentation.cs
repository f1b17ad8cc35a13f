/*
 * Merges pixels of similar colour into flat regions. For each interior pixel it collects the eight
 * neighbours whose colour is within the RGB tolerances of that seed pixel. It then grows that set
 * outward through neighbours that also match the seed colour, and paints every collected pixel
 * with the seed colour. A separate marker bitmap, painted red, records collected pixels for the
 * whole run, so a pixel is collected at most once and later seeds skip it. The filter changes the
 * given bitmap in place and returns it.
 */
using System.Collections.Generic;
using System.Drawing;

namespace LowLevelGraphics.Filter
{
    public class Segmentation : BaseImageFilter
    {
       public Segmentation() : this( 10, 10, 10 )
        {
        }


        /// <summary>
        /// Per-channel tolerances handed to ColorFunctions.IsInColorTolerance, 10 each by default;
        /// the constructors, properties and the copy constructor used by Clone set them.
        /// </summary>
        protected int m_rTol = 10;
        protected int m_gTol = 10;
        protected int m_bTol = 10;



        public Segmentation( int _rTol, int _gTol, int _bTol )
        {
            m_rTol = _rTol;
            m_gTol = _gTol;
            m_bTol = _bTol;
        }

        internal Segmentation( Segmentation _segmentation )
        {
            m_rTol = _segmentation.m_rTol;
            m_gTol = _segmentation.m_gTol;
            m_bTol = _segmentation.m_bTol;
        }


        public int RTolerance
        {
            get { return m_rTol; }
            set { m_rTol = value; }
        }

        public int GTolerance
        {
            get { return m_gTol; }
            set { m_gTol = value; }
        }

        public int BTolerance
        {
            get { return m_bTol; }
            set { m_bTol = value; }
        }

        public override UnsafeBitmap Execute( UnsafeBitmap _bitmap )
        {
            var bitmap = _bitmap;
            // Offsets of the eight neighbours. Index i here matches index i of the colour array
            // filled by GetEnvironmentPixelColorArray, which is how a matching colour is mapped
            // back to its position.
            var aSurroundingPoints = new List<Point>
                                         {
                                             new Point( -1, -1 ),
                                             new Point( -1, 0 ),
                                             new Point( -1, 1 ),
                                             new Point( 0, 1 ),
                                             new Point( 1, 0 ),
                                             new Point( 1, -1 ),
                                             new Point( 1, 1 ),
                                             new Point( 0, -1 )
                                         };

            var aChanged = new List<Point>();


            // Keeps track of what pixels have been visited, Only for this run.
            var markedBitmap = new UnsafeBitmap( new Bitmap( bitmap.Width, bitmap.Height ) );


            // Colour of the current seed pixel; every tolerance test during its region's growth
            // compares against it.
            Color mainColor = Color.Transparent;

            bool hasChanged = false;

            int iHeight = bitmap.Height;
            int iWidth = bitmap.Width;
            int i = 0;
            int j = 0;

            int y2 = 0;
            int x2 = 0;

            y2 = 1;

            // The seed scan starts at 1 and stops before the last row and column, so all eight
            // neighbours of a seed lie inside the bitmap; the growth loop below checks bounds
            // itself.
            while ( y2 < iHeight - 1 )
            {
                hasChanged = false;
                x2 = 1;
                while ( x2 < iWidth - 1 )
                {
                    mainColor = bitmap.GetPixel( x2, y2 );
                    // Slots whose offset falls outside the image are skipped by
                    // GetEnvironmentPixelColorArray and keep their old value; the growth loop
                    // reuses this array, and its bounds checks discard those slots.
                    var aCurColor = new Color[8];

                    aCurColor = GetEnvironmentPixelColorArray( bitmap, x2, y2, aSurroundingPoints, aCurColor );

                    aChanged.Clear();
                    for ( i = 0; i < aCurColor.Length; i++ )
                    {
                        if ( ColorFunctions.IsInColorTolerance( mainColor, aCurColor[ i ], m_rTol, m_gTol, m_bTol ) )
                        {
                            var aPoint = new Point();
                            aPoint.X = x2 + ( aSurroundingPoints[ i ] ).X;
                            aPoint.Y = y2 + ( aSurroundingPoints[ i ] ).Y;

                            // A pixel of the freshly created marker bitmap is not opaque red, so
                            // it is collected once and then marked so no seed collects it again.
                            if ( markedBitmap.GetPixel( aPoint.X, aPoint.Y ) !=
                                 Color.FromArgb( 255, Color.Red ) )
                            {
                                aChanged.Add( aPoint );
                                markedBitmap.SetPixel( aPoint.X, aPoint.Y, Color.Red );
                            }
                        }
                    }

                    // aChanged grows while this loop runs and Count is re-read on each pass, so
                    // this is a breadth-first flood that ends when no newly reached pixel adds
                    // another. Each test uses the seed colour, not the neighbour's own, so a seed
                    // of red 100 is compared with a pixel of 115 directly, not through an
                    // intermediate 108.
                    for ( i = 0; i < aChanged.Count; i++ )
                    {
                        int iX3 = aChanged[ i ].X;
                        int iY3 = aChanged[ i ].Y;

                        aCurColor = GetEnvironmentPixelColorArray( bitmap, iX3, iY3, aSurroundingPoints, aCurColor );

                        for ( j = 0; j < aCurColor.Length; j++ )
                        {
                            if ( ColorFunctions.IsInColorTolerance( mainColor, aCurColor[ j ], m_rTol, m_gTol, m_bTol ) )
                            {
                                int iX4 = iX3 + aSurroundingPoints[ j ].X;
                                int iY4 = iY3 + aSurroundingPoints[ j ].Y;

                                if ( iX4 < 0 || iX4 > iWidth - 1 ) continue;
                                if ( iY4 < 0 || iY4 > iHeight - 1 ) continue;

                                if ( markedBitmap.GetPixel( iX4, iY4 ) !=
                                     Color.FromArgb( 255, Color.Red ) )
                                {
                                    aChanged.Add( new Point( iX4, iY4 ) );
                                    markedBitmap.SetPixel( iX4, iY4, Color.Red );
                                }
                            }
                        }
                    }

                    // Recolouring waits until the region is complete, so the tolerance tests above
                    // read this region's unmodified colours.
                    for ( i = 0; i < aChanged.Count; i++ )
                    {
                        bitmap.SetPixel( aChanged[ i ].X, aChanged[ i ].Y, mainColor );
                    }
                    aChanged.Clear();

                    x2++;
                }
                y2++;
            }

            markedBitmap.Dispose();
            // The same instance that was passed in is returned, now modified.
            return _bitmap;
        }

        /// <summary>
        /// Fills _aColor[i] with the colour at (x, y) shifted by offset i, skipping offsets outside
        /// the bitmap so their slots keep what they held. The array is filled in place and
        /// returned, and it needs at least as many slots as there are offsets.
        /// </summary>
        public static Color[] GetEnvironmentPixelColorArray( UnsafeBitmap bitmap, int x, int y, List<Point> aPoint, Color[] _aColor )
        {
            {
                int iHeight = bitmap.Height;
                int iWidth = bitmap.Width;
                int i = 0;
                int iX = 0;
                int iY = 0;

                for ( i = 0; i < aPoint.Count; i++ )
                {
                    iX = x + aPoint[ i ].X;
                    iY = y + aPoint[ i ].Y;
                    if ( iX < 0 || iX > iWidth - 1 ) continue;
                    if ( iY < 0 || iY > iHeight - 1 ) continue;

                    _aColor[ i ] = bitmap.GetPixel( iX, iY );
                }
            }
            return _aColor;
        }

        /// <summary>
        /// Same lookup over a two-dimensional colour array indexed [x, y]: the first dimension
        /// bounds x and the second bounds y.
        /// </summary>
        public static Color[] GetEnvironmentPixelColorArray( Color[,] _bitmap, int x, int y, List<Point> aPoint, Color[] _aColor )
        {
            {
                int iHeight = _bitmap.GetLength( 0 );
                int iWidth = _bitmap.GetLength( 1 );
                int i = 0;
                int iX = 0;
                int iY = 0;

                for ( i = 0; i < aPoint.Count; i++ )
                {
                    iX = x + aPoint[ i ].X;
                    iY = y + aPoint[ i ].Y;
                    if ( iX < 0 || iX > iHeight - 1 ) continue;
                    if ( iY < 0 || iY > iWidth - 1 ) continue;

                    _aColor[ i ] = _bitmap[ iX, iY ];
                }
            }
            return _aColor;
        }

        /// <summary>
        /// Same lookup as the UnsafeBitmap overload, reading through IBitmap.GetPixel.
        /// </summary>
        public static Color[] GetEnvironmentPixelColorArray( IBitmap bitmap, int x, int y, List<Point> aPoint, Color[] _aColor )
        {
            {
                int iHeight = bitmap.Height;
                int iWidth = bitmap.Width;
                int i = 0;

                for ( i = 0; i < aPoint.Count; i++ )
                {
                    int iX = x + aPoint[ i ].X;
                    int iY = y + aPoint[ i ].Y;
                    if ( iX < 0 || iX > iWidth - 1 ) continue;
                    if ( iY < 0 || iY > iHeight - 1 ) continue;

                    _aColor[ i ] = bitmap.GetPixel( iX, iY );
                }
            }
            return _aColor;
        }

        /// <summary>
        /// The copy gets the same three tolerances.
        /// </summary>
        public override object Clone()
        {
            return new Segmentation( this );
        }
    }
}
