/*
 * Removes hit-and-miss matches from a binary bitmap, for m_nIterations rounds. Each round gathers
 * candidate points: every white pixel when HitAndMiss.KernelNo0s accepts the kernel, otherwise the
 * bitmap's foreground edge set. It passes them with the kernel to HitAndMiss.HitMissHashSet. For
 * each returned hit it removes the pixel, moves it from the foreground to the background edge set,
 * and adds its white neighbours to the foreground set. After all rounds both edge sets are painted
 * onto the bitmap. The edge sets live on the UnsafeBitmap itself, so the filter reads and writes
 * state held by the bitmap.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

using LowLevelGraphics;

namespace LowLevelGraphics.Filter
{
    public class Thinning : BaseImageFilter
    {
        /// <summary>
        /// Number of rounds. Zero or a negative value skips the loop, and only the final painting
        /// runs.
        /// </summary>
        private int   m_nIterations = 1;
        /// <summary>
        /// Nine-entry kernel, all ones by default, passed unchanged to HitAndMiss on each round.
        /// </summary>
        private int[] m_aKernel     = new int[] { 1, 1, 1, 1, 1, 1, 1, 1, 1 };

        public Thinning()
        {
        }

        public Thinning( int[] _aKernel, int _nIterations )
        {
            m_aKernel     = _aKernel;
            m_nIterations = _nIterations;
        }

        /// <summary>
        /// The kernel array is assigned by reference, so the clone and the original share it.
        /// Changing its entries affects both.
        /// </summary>
        internal Thinning( Thinning _thinning )
        {
            m_aKernel     = _thinning.m_aKernel;
            m_nIterations = _thinning.m_nIterations;
        }

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            //--------------------------------------------
            //
            // Variables
            //
            //
            //--------------------------------------------
            IEnumerator        enumPoints       = null;
            HitAndMiss         hitAndMiss       = new HitAndMiss();
            Point              pNew             = Point.Empty;
            // Replaced every round by the result of HitMissHashSet. hashSetBackground is never
            // cleared, so candidates from earlier rounds stay in it.
            HashSet            hashSetForeground = new HashSet();
            HashSet            hashSetBackground = new HashSet();
            UnsafeBitmap       bmpUnsafeBitmap  = _bitmap;
            //--------------------------------------------
            //
            // Speed Up
            //
            //
            //--------------------------------------------
            int nHeight = (int) bmpUnsafeBitmap.Height;
            int nWidth  = (int) bmpUnsafeBitmap.Width;

            //--------------------------------------------
            //
            // The snake swims!
            //
            //
            //--------------------------------------------
            for( int i = 0; i < m_nIterations; i++ )
            {
                //--------------------------------------------
                //
                // Only KernelNo0s ?
                //
                //
                //--------------------------------------------
                if( hitAndMiss.KernelNo0s( m_aKernel ) == true )
                {
                    // Create a HashSet containing all white pixels
                    for( int nY = 0; nY < nHeight; nY++ )
                    {
                        for( int nX = 0; nX < nWidth; nX++ )
                        {
                            // Only pixels exactly equal to Definitions.White become candidates in
                            // this branch.
                            if( bmpUnsafeBitmap[nX, nY] == Definitions.White )
                            {
                                hashSetBackground.Add( new Point( nX, nY ) );
                            }
                        }
                    }
                }
                else
                {
                    // When the kernel contains zeros, the candidates come from the edge points the
                    // bitmap already tracks instead of a full scan.
                    enumPoints = (IEnumerator)bmpUnsafeBitmap.m_ForegroundEdgePixels.GetEnumerator();
                    while( enumPoints.MoveNext() == true )
                    {
                        hashSetBackground.Add( enumPoints.Current );
                    }
                }

                //--------------------------------------------
                // Get 'Hits' and store their points in the current hashset.
                //--------------------------------------------
                hashSetForeground = hitAndMiss.HitMissHashSet( bmpUnsafeBitmap, hashSetBackground, m_aKernel );

                //--------------------------------------------
                //
                // Handle all our 'Hits'
                //
                //
                //--------------------------------------------
                enumPoints = (IEnumerator)hashSetForeground.GetEnumerator();
                // Each hit is removed from the image and from the foreground set, and recorded in
                // the background set.
                while( enumPoints.MoveNext() == true )
                {
                    pNew = (Point)enumPoints.Current;
                    bmpUnsafeBitmap.RemovePixel( pNew );
                    bmpUnsafeBitmap.m_ForegroundEdgePixels.Remove( pNew );

                    // Add the neighbouring pixels of the 'Hit' to the list of points after the next iteration
                    bmpUnsafeBitmap.m_BackgroundEdgePixels.Add( pNew );
                    // Visits the 3x3 block around the hit, the hit included. yy offsets X and xx
                    // offsets Y. The bounds test accepts X from 0 to width-1 and Y from 1 to
                    // height-1.
                    for( int yy = -1; yy < 2; yy++ )
                    {
                        for( int xx = -1; xx < 2; xx++ )
                        {
                            if( pNew.X + yy >= 0 && pNew.Y + xx > 0 &&
                                pNew.X + yy < nWidth && pNew.Y + xx < nHeight )
                            {
                                // Only neighbours that read as white after the removal join the
                                // foreground edge set for later rounds.
                                if( bmpUnsafeBitmap[pNew.X + yy, pNew.Y + xx] == Definitions.White )
                                {
                                    Point temp = new Point( pNew.X + yy, pNew.Y + xx );
                                    bmpUnsafeBitmap.m_ForegroundEdgePixels.Add( temp );
                                }
                            }
                        }
                    }
                }
            }

            //--------------------------------------------
            //
            // Bitmap update
            //--------------------------------------------
            foreach( Point p in bmpUnsafeBitmap.m_ForegroundEdgePixels )
            {
                // Foreground points are painted first and background points second. A point in
                // both sets therefore ends up black.
                bmpUnsafeBitmap.SetPixel( p.X, p.Y, Definitions.White );
            }

            foreach( Point p in bmpUnsafeBitmap.m_BackgroundEdgePixels )
            {
                bmpUnsafeBitmap.SetPixel( p.X, p.Y, Definitions.Black );
            }

            // Returns the same instance that was passed in, modified in place.
            return bmpUnsafeBitmap;
        }

        public override object Clone()
        {
            return new Thinning( this );
        }
    }
}
