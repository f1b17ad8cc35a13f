/*
 * Marks where horizontally adjacent pixels are similar: each pixel is compared with its right
 * neighbour using per-channel tolerances. A similar pair is given white, or the left pixel's
 * colour when replacement is off; a dissimilar pair is given black. Results are gathered in a
 * dictionary and written only after the scan, so every comparison sees the original pixels.
 */
using System;
using System.Drawing;
using LowLevelGraphics;

namespace LowLevelGraphics.Filter
{
    public class HorizontalLines : BaseImageFilter
    {
        /// <summary>
        /// Per-channel tolerances passed to ColorFunctions.IsInColorTolerance.
        /// </summary>
        private Int32 nR = 10;
        private Int32 nG = 10;
        private Int32 nB = 10;
        private Boolean m_bReplaceColors = true;

        public HorizontalLines() { }

        public HorizontalLines( Int32 _nR, Int32 _nG, Int32 _nB, Boolean _bReplaceColors )
        {
            nR = _nR;
            nG = _nG;
            nB = _nB;
            m_bReplaceColors = _bReplaceColors;
        }

        internal HorizontalLines( HorizontalLines _horizontalLines )
        {
            nR = _horizontalLines.nR;
            nG = _horizontalLines.nG;
            nB = _horizontalLines.nB;
            m_bReplaceColors = _horizontalLines.m_bReplaceColors;
        }

        public override unsafe UnsafeBitmap Execute( UnsafeBitmap _bitmap )
        {
            UnsafeBitmap b = _bitmap;
            System.Collections.Generic.Dictionary<Point, Color> pixels = new System.Collections.Generic.Dictionary<Point, Color>();

            int nHeight = _bitmap.Height;
            int nWidth = _bitmap.Width;
            int x = 0;
            int y = 0;
            Color p0 = Color.Transparent;
            Color p1 = Color.Transparent;
            Color p2 = Color.Transparent;

            for ( y = 0; y < nHeight; y++ )
            {
                // x stops at width−2 so x+1 stays inside the row; an image 1 pixel wide is left
                // unchanged.
                for ( x = 0; x < nWidth - 1; x++ )
                {
                    p0 = Color.Transparent;
                    p1 = b.GetPixel( x, y );
                    p2 = b.GetPixel( x + 1, y );
                    if ( ColorFunctions.IsInColorTolerance( p1, p2, nR, nG, nB ) )
                    {
                        // With replacement off, p0 is the left pixel's colour, so the right pixel
                        // of a similar pair takes its left neighbour's colour.
                        if ( m_bReplaceColors )
                        {
                            p0 = Color.White;
                        }
                        else
                        {
                            p0 = p1;
                        }
                        // The first pair to touch a pixel decides its value. Every pixel except
                        // column 0 is first touched as the right member of the pair with its left
                        // neighbour. For example, the row A, A, B becomes white, white, black.
                        if ( !( pixels.ContainsKey( new Point( x, y ) ) ) )
                            pixels.Add( new Point( x, y ), p0 );
                        if ( !( pixels.ContainsKey( new Point( x + 1, y ) ) ) )
                            pixels.Add( new Point( x + 1, y ), p0 );
                    }
                    else
                    {
                        if ( !( pixels.ContainsKey( new Point( x, y ) ) ) )
                            pixels.Add( new Point( x, y ), Color.Black );
                        if ( !( pixels.ContainsKey( new Point( x + 1, y ) ) ) )
                            pixels.Add( new Point( x + 1, y ), Color.Black );
                    }
                }
            }

            // Each collected point is written exactly once, after all comparisons are done.
            foreach ( System.Collections.Generic.KeyValuePair<Point, Color> o in pixels )
            {
                b.SetPixel( o.Key.X, o.Key.Y, o.Value );
            }

            return _bitmap;
        }

        #region ICloneable Members

        public override object Clone()
        {
            return new HorizontalLines( this );
        }

        #endregion ICloneable Members
    }
}
