/*
 * Traces chains of pixels downward from each start pixel and paints blue those chain points that
 * also lie on the straight line between the chain's first and last point. Each pixel is first
 * reduced to one float by the colour calculation picked for the processing mode. Execute visits
 * every start pixel and gets its chain from GetVerticalLinePixels or GetHorizontalLinePixels,
 * depending on the direction mode. Unless DetectOnly is set, it hands the chain to MatchBresenham,
 * which counts the chain points that coincide with the Bresenham line. Reads and writes both go to
 * the input bitmap, so blue pixels painted for one start pixel are seen by traces that start
 * later.
 */
using System.Drawing;
using System;
using System.Collections.Generic;

#region using
using LowLevelGraphics.Drawing;
#endregion

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Find connected lines of pixels within a given tolerance
    /// </summary>
    public class ConnectedPixelLines : BaseImageFilter
    {
        #region fields
        /// <summary>
        /// Direction in which the lines should be detected.
        /// </summary>
        protected DIRECTION_MODE M_DIRECTION_MODE = DIRECTION_MODE.VERTICAL;

        /// <summary>
        /// In this mode, the filter does not draw anything. Else lines would be drawn.
        /// </summary>
        protected bool m_bDetectOnly = false;

        /// <summary>
        /// Squared region to tolerate differences.
        /// </summary>
        protected System.Drawing.Size m_SizeTolerance = System.Drawing.Size.Empty;

        /// <summary>
        /// Additional color tolerance.
        /// Higher leads to more lines.
        /// </summary>
        protected float m_fTolerance = 0f;
        #endregion

        #region methods
        /// <summary>
        /// Constructor
        /// </summary>
        public ConnectedPixelLines()
        {
            // ToIntRgb selects which calculation Execute fetches from
            // Definitions.ColorCalculationDictionaryProcessingMode to turn each pixel into a
            // float.
            M_PROCESSING_MODE = PROCESSING_MODE.ToIntRgb;
        }

        /// <summary>
        /// Used by Clone; it copies the direction, the detect-only flag, the size tolerance and the
        /// colour tolerance from the source instance.
        /// </summary>
        internal ConnectedPixelLines ( ConnectedPixelLines _connectedPixelLines )
        {
            M_DIRECTION_MODE = _connectedPixelLines.M_DIRECTION_MODE;
            m_bDetectOnly = _connectedPixelLines.m_bDetectOnly;
            m_SizeTolerance = _connectedPixelLines.m_SizeTolerance;
            m_fTolerance = _connectedPixelLines.m_fTolerance;
        }

        /// <summary>
        /// detect and not draw
        /// </summary>
        public bool DetectOnly
        {
            get { return m_bDetectOnly; }
            set
            {
                m_bDetectOnly = value;
            }
        }

        /// <summary>
        /// Direction in which the lines should be detected.
        /// </summary>
        public DIRECTION_MODE DirectionMode
        {
            get { return M_DIRECTION_MODE; }
            set
            {
                M_DIRECTION_MODE = value;
            }
        }

        /// <summary>
        /// Execute the filter
        /// </summary>
        /// <param name="_bitmap"></param>
        /// <returns></returns>
        public override UnsafeBitmap Execute ( UnsafeBitmap _bitmap )
        {
            // The calculation is looked up once per call, so every comparison in this run uses the
            // same mode.
            ColorCalculation calc = Definitions.ColorCalculationDictionaryProcessingMode [ M_PROCESSING_MODE ];
            int x = 0;
  

            int pixelY = _bitmap.Height;
            int pixelX = _bitmap.Width;
            List<KeyValuePair<Point, float>> line = null;
            UnsafeGraphics graph = new UnsafeGraphics ( _bitmap );

            // Start rows run from 1 to height - 2, because the vertical tracer also reads row
            // outerY + 1. For example, a height of 5 gives start rows 1, 2 and 3.
            for ( int y = 1 ; y < pixelY - 1 ; y++ )
            {

                for ( x = 0 ; x < pixelX ; x++ )
                {

                    // Only HORIZONTAL and VERTICAL assign line. Any other mode keeps the value
                    // left by the previous pixel, which is null for the first pixel.
                    switch ( M_DIRECTION_MODE )
                    {
                        case DIRECTION_MODE.HORIZONTAL:
                            {
                                line = GetHorizontalLinePixels ( calc, _bitmap, x, y, pixelX, pixelY );
                                break;
                            }

                        case DIRECTION_MODE.VERTICAL:
                            {
                                line = GetVerticalLinePixels ( calc, _bitmap, x, y, pixelX, pixelY );
                                break;
                            }
                    }
                    

                    // In detect-only mode the chain is computed and then dropped without drawing.
                    if ( !m_bDetectOnly )
                    {
                        // MatchBresenham returns -1 for an empty trace, so nothing is drawn for it.
                        int nLines = this.MatchBresenham ( _bitmap, calc, line );

                        // The traced points that lie on the straight line are drawn.
                        List<Point> aOnLine = nLines > 0 ? new List<Point> ( Bresenham.RenderLine ( line [ 0 ].Key, line [ line.Count - 1 ].Key ) ) : new List<Point> ( );
                        // A chain that bends away from the straight line is recoloured only at the
                        // points where it touches that line.
                        for ( int i = 0 ; i < line.Count ; i++ )
                        {
                            if ( aOnLine.Contains ( line [ i ].Key ) )
                                _bitmap.SetPixel ( line [ i ].Key.X, line [ i ].Key.Y, Color.Blue );
                        }
                    }
                }
            }

            return _bitmap;
        }

        /// <summary>
        /// Returns -1 for an empty chain. Otherwise it returns the count of pairs of a Bresenham
        /// point and an equal chain point, so a point that appears twice in the chain is counted
        /// twice. _bitmap and _calc are not read.
        /// </summary>
        protected int MatchBresenham ( UnsafeBitmap _bitmap, ColorCalculation _calc, List<KeyValuePair<Point,float>> _aPoint )
        {
            if ( _aPoint.Count == 0 )
                return -1;

            // startpoint is the first index, endpoint the last index

            Point start = _aPoint [ 0 ].Key;
            Point end = _aPoint [ _aPoint.Count - 1 ].Key;

            int nMatchingPixel = 0;

            var data = Bresenham.RenderLine ( start, end);

            // The nested scan compares every line point with every chain point, so its cost is the
            // line length times the chain length.
            foreach ( Point bresPoint in data )
            {
                foreach ( KeyValuePair<Point, float> pixelPoint in _aPoint )
                {
                    if ( pixelPoint.Key == bresPoint )
                    {
                        nMatchingPixel++;
                    }
                }
            }

            return nMatchingPixel;
        }

        /// <summary>
        /// Walks down from (x, y) one row at a time and stops before the last row. At each row it
        /// compares the current column's value with the pixel straight below, then below-left, then
        /// below-right, and takes the first that is within m_fTolerance. A sideways match shifts
        /// interX, so the following rows follow the drift. A row with no match adds no point, and
        /// the walk goes on in the same column.
        /// </summary>
        protected List<KeyValuePair<Point,float>> GetVerticalLinePixels ( ColorCalculation _calc, UnsafeBitmap _bitmap, int x, int y, int nWidth, int nHeight )
        {
            List<KeyValuePair<Point, float>> aPoint = new List<KeyValuePair<Point, float>> ( );

            int interX = x;
       
            float colorValueCurrent = 0f;
            float colorValueLower = 0f;
            float colorValueLowerLeft = 0f;
            float colorValueLowerRight = 0f;


            for ( int outerY = y ; outerY < nHeight - 1 ; outerY++ )
            {
                colorValueCurrent = _calc ( _bitmap.GetPixel ( interX, outerY ) );
                colorValueLower = _calc ( _bitmap.GetPixel ( interX, outerY + 1 ) );
                // At the left or right edge the missing neighbour is NaN. Math.Abs of NaN stays
                // NaN and NaN <= tolerance is false, so that side is never chosen.
                colorValueLowerLeft = interX > 0 ? _calc ( _bitmap.GetPixel ( interX - 1, outerY + 1 ) ) : float.NaN;
                colorValueLowerRight = interX < nWidth - 1 ? _calc ( _bitmap.GetPixel ( interX + 1, outerY + 1 ) ) : float.NaN;
                        
                
                // diffRightSide is the difference to the pixel straight below, diffLeftSide to
                // below-left and diffRightMostSide to below-right. For example, with tolerance 0,
                // current 10, below 12 and below-left 10, the walk steps left.
                float diffRightSide = Math.Abs( colorValueCurrent - colorValueLower );
                float diffLeftSide = Math.Abs ( colorValueCurrent - colorValueLowerLeft );
                float diffRightMostSide = Math.Abs ( colorValueCurrent - colorValueLowerRight );
                if ( diffRightSide <= m_fTolerance )
                {
                    // Points are built as (interX, outerY), so the column is held in X and the row
                    // in Y.
                    aPoint.Add ( new KeyValuePair<Point, float> ( new Point ( interX, outerY ), colorValueLower ) );
                }
                else if ( diffLeftSide <= m_fTolerance )
                {
                    // The point is stored at the new column but at the current row outerY. The
                    // next row's comparison then starts from that column.
                    interX--;
                    aPoint.Add ( new KeyValuePair<Point, float> ( new Point ( interX, outerY ), colorValueLowerLeft ) );
                }
                else if ( diffRightMostSide <= m_fTolerance )
                {
                    interX++;
                    aPoint.Add ( new KeyValuePair<Point, float> ( new Point ( interX, outerY ), colorValueLowerRight ) );
                }
            }

            return aPoint;
        }

        /// <summary>
        /// Returns null whatever its arguments are.
        /// </summary>
        protected List<KeyValuePair<Point,float>> GetHorizontalLinePixels ( ColorCalculation _calc, UnsafeBitmap _bitmap, int x, int y, int nWidth, int nHeight )
        {
            return null;
        }

        /// <summary>
        /// Return a copy of this instance
        /// </summary>
        /// <returns></returns>
        public override object Clone ()
        {
            return new ConnectedPixelLines ( this );
        }
        #endregion
    }
}
