/*
 * Binary hit-or-miss transform with a 3x3 structuring element stored row-major in 9 ints: 1
 * requires the foreground colour, 0 requires the background colour, and 2 (or any other value)
 * means the cell does not matter. HitmissImage chooses candidate points from the kernel's centre
 * entry, HitMissHashSet keeps those whose neighbourhood passes KernelMatch, and the matches are
 * handed to the bitmap's GeneratePixels. Pixels are compared to the base class's foreground and
 * background colours by exact Color equality.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using LowLevelGraphics.Filter;

namespace LowLevelGraphics.Filter
{
    public class HitAndMiss : BaseForeBackgroundColorFilter
    {
        #region private members

        /// <summary>
        /// The default kernel requires all nine cells to be foreground.
        /// </summary>
        protected int[] m_aKernel = new int[] {  1, 1, 1 
                                               , 1, 1, 1 
                                               , 1, 1, 1 
                                              };
        #endregion //private members

        #region constructors

        public HitAndMiss() { }

        public HitAndMiss( int[] _aKernel )
        {
            m_aKernel = _aKernel;
        }

        internal HitAndMiss( HitAndMiss _hitAndMiss )
        {
            // The clone shares the same kernel array, so edits to its entries affect both filters.
            m_aKernel = _hitAndMiss.m_aKernel;
        }

        #endregion //constructors

        #region properties

        public int[] Kernel
        {
            set { m_aKernel = value; }
            get { return this.m_aKernel; }
        }

        #endregion //properties

        #region methods

        public override UnsafeBitmap Execute( UnsafeBitmap _bitmap )
        {
            UnsafeBitmap b = _bitmap;
            HitmissImage( b, m_aKernel );
            return _bitmap;
        }

        /// <summary>
        /// x is the kernel row and shifts Y; y is the kernel column and shifts X. The index is
        /// (x+1)·3 + (y+1); for example, x=−1, y=1 gives index 2, the top-right cell, which is
        /// checked at (p.X+1, p.Y−1). The method returns true only if all nine cells are counted as
        /// matching.
        /// </summary>
        private bool KernelMatch( Point p, UnsafeBitmap pixels, int w, int h,
                         int[] apKernel )
        {
            int nEqual = 0;
            for ( int x = -1; x < 2; x++ )
            {
                for ( int y = -1; y < 2; y++ )
                {
                    // A don't-care cell counts as a match even when it lies outside the image.
                    if ( apKernel[( x + 1 ) * ( 3 ) + ( y + 1 )] == 2 )
                    {
                        nEqual++;
                        continue;
                    }
                    else if ( p.X + y >= 0 && p.X + y < w && p.Y + x >= 0 && p.Y + x < h ) // Out of array border condition
                    {
                        // An in-bounds cell that does not meet its requirement adds nothing. A
                        // required cell outside the image hits the break, which skips the rest of
                        // that kernel row. Either way the count stays below 9. Color's == also
                        // compares named-colour state, not only the ARGB value.
                        if ( ( pixels.GetPixel( p.X + y, p.Y + x ) == m_ColorForeground && apKernel[( x + 1 ) * ( 3 ) + ( y + 1 )] == 1 ) ||
                             ( pixels.GetPixel( p.X + y, p.Y + x ) == m_ColorBackground && apKernel[( x + 1 ) * ( 3 ) + ( y + 1 )] == 0 ) )
                        {
                            // the match
                            nEqual++;
                            continue;
                        }
                    }
                    else
                        break;
                }
            }
            if ( nEqual == 9 )
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds a new set from the points in the input set whose neighbourhood matches the
        /// kernel; the input set is only read. Every element must be a Point, or the cast throws.
        /// </summary>
        public HashSet HitMissHashSet( UnsafeBitmap b, HashSet _hashSetInput, int[] _aKernel )
        {
            HashSet mySet = new HashSet();

            System.Collections.IEnumerator myEnum = (System.Collections.IEnumerator) _hashSetInput.GetEnumerator();

            while ( myEnum.MoveNext() )
            {
                Point p = (Point) myEnum.Current;

                if ( KernelMatch( p, b, b.Width, b.Height, _aKernel ) )
                {
                    mySet.Add( p );
                }
            }

            return mySet;
        }

        /// <summary>
        /// Returns true when no entry is 0, so 2 entries also pass. Each of these checks reads
        /// exactly 9 entries and throws on a shorter array.
        /// </summary>
        private bool KernelAll1s( int[] kernel )
        {
            for ( int i = 0; i < 9; i++ )
            {
                if ( kernel[i] == 0 )
                    return false;
            }
            return true;
        }

        private bool KernelAll0s( int[] kernel )
        {
            for ( int i = 0; i < 9; i++ )
            {
                if ( kernel[i] == 1 )
                    return false;
            }
            return true;
        }

        public bool KernelNo0s( int[] kernel )
        {
            for ( int i = 0; i < 9; i++ )
            {
                if ( kernel[i] == 0 )
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true when no entry is 1.
        /// </summary>
        private bool KernelNo1s( int[] kernel )
        {
            for ( int i = 0; i < 9; i++ )
            {
                if ( kernel[i] == 1 )
                    return false;
            }
            return true;
        }

        private UnsafeBitmap HitmissImage( UnsafeBitmap _bitmap, int[] kernel )
        {
            HashSet foreGround = new HashSet();
            HashSet results = new HashSet();
            System.Collections.IEnumerator myEnum = null;
            Point point = Point.Empty;

            int nHeight = _bitmap.Height;
            int nWidth = _bitmap.Width;

            // Both checks hold only when no entry is 0 or 1, for example all 2s. Then every
            // position matches and the whole image is set to the foreground colour directly.
            if ( KernelNo1s( kernel ) && KernelNo0s( kernel ) ) // all values are unimportant
            {
                for ( int y = 0; y < nHeight; y++ )
                {
                    for ( int x = 0; x < nWidth; x++ )
                    {
                        _bitmap.SetPixel( x, y, m_ColorForeground );
                    }
                }
            }
            else
            {
                //if the center of the structuring element is important, just check where ForeGround of Background is in the image
                if ( kernel[4] == 1 ) // center of structuring element contains a 1 entry
                {
                    // A centre of 1 can only match on foreground pixels, so only those become
                    // candidates.
                    for ( int y = 0; y < nHeight; y++ )
                    {
                        for ( int x = 0; x < nWidth; x++ )
                        {
                            if ( _bitmap.GetPixel( x, y ) == m_ColorForeground )
                            {
                                point = new Point( x, y );
                                foreGround.Add( point );
                            }
                        }
                    }
                }
                else if ( kernel[4] == 0 ) // center of structuring element contains a 0 entry
                {
                    // A centre of 0 can only match on background pixels.
                    for ( int y = 0; y < nHeight; y++ )
                    {
                        for ( int x = 0; x < nWidth; x++ )
                        {
                            if ( _bitmap.GetPixel( x, y ) == m_ColorBackground )
                            {
                                point = new Point( x, y );
                                foreGround.Add( point );
                            }
                        }
                    }
                }
                else // the center of the structuring element is unimportant
                {
                    // With a don't-care centre, every pixel is a candidate.
                    for ( int y = 0; y < nHeight; y++ )
                    {
                        for ( int x = 0; x < nWidth; x++ )
                        {
                            point = new Point( x, y );
                            foreGround.Add( point );
                        }
                    }
                }

                // Reads happen against the unchanged image; the bitmap is written only afterwards,
                // from the match set.
                results = new HashSet( HitMissHashSet( _bitmap, foreGround, kernel ) );
                Debug.WriteLine( results.Count );

                _bitmap.GeneratePixels( results );
            }
            return _bitmap;
        }

        #region ICloneable Members

        public override object Clone()
        {
            return new HitAndMiss( this );
        }

        #endregion ICloneable Members

        #endregion //methods
    }
}
