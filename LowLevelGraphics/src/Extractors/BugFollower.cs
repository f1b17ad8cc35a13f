/*
 * Traces the outline of a region whose pixels have one ARGB colour and stores each outline as a
 * Blob. A start pixel is found by scanning down one column. GetNextConnectedPixel then repeatedly
 * takes the first matching neighbour among five candidates chosen by the previous step's
 * direction, which travels by ref between calls. The neighbour offsets in m_aPoint are shared
 * state: the tracer reverses them on a revisit, and Reset restores them and clears the collected
 * blobs, which the class also enumerates.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;

using LowLevelGraphics;

namespace LowLevelGraphics.Extractors
{
    public class BugFollower : IEnumerable
    {
        protected DIRECTION_SNAKE_MODE m_SNAKE_MODE = DIRECTION_SNAKE_MODE.TRACE_ON_CONTOUR;
        protected List<Blob> m_aBlob = new List<Blob>();

        protected PROCESSING_MODE m_PROCESSING_MODE = PROCESSING_MODE.Color;
        protected UnsafeBitmap m_Bitmap = null;
        protected bool[,] m_aMark = null;
        protected Color m_Color = Color.Transparent;
        protected Point m_NoPoint = new Point(-1, -1);
                
        protected int m_nHeight = -1;
        protected int m_nWidth = -1;


        /// <summary>
        /// Maps a direction 0 to 7 to five indices into m_aPoint, tried in the listed order.
        /// </summary>
        protected Dictionary<int, int[]> m_aDirection = new Dictionary<int, int[]>();
        /// <summary>
        /// Indices in the direction table reach 7, so this list must hold at least eight offsets.
        /// TraceOnContour reverses it in place, so the offset an index names depends on how many
        /// reversals happened since construction or Reset.
        /// </summary>
        protected Point[] m_aPoint = Definitions.EnvironmentPointListClockwise.ToArray();

        public BugFollower(UnsafeBitmap _bitmap, Color _color) : this(_bitmap, _color, PROCESSING_MODE.Color)
        {
        }

        public BugFollower(UnsafeBitmap _bitmap, Color _color, PROCESSING_MODE _processing_Mode)
        {
            m_nHeight = _bitmap.Height;
            m_nWidth  = _bitmap.Width;

            m_Bitmap = _bitmap;
            m_Color  = _color;
            m_aMark  = new bool[m_nWidth, m_nHeight];

            m_PROCESSING_MODE = _processing_Mode;

            InitializeDirections();
        }

        protected void InitializeDirections()
        {
          
            // Every value in these rows is itself a key 0 to 7, so the index GetNextConnectedPixel
            // stores back as the direction always finds a row on the next lookup.
            m_aDirection.Add(0, new int[] { 0, 1, 2, 6, 7 } );
            m_aDirection.Add(1, new int[] { 1, 2, 3, 0, 7 } );
            m_aDirection.Add(2, new int[] { 0, 1, 2, 3, 4 } );
            m_aDirection.Add(3, new int[] { 1, 2, 3, 4, 5 } );
            m_aDirection.Add(4, new int[] { 2, 3, 4, 5, 6 } );
            m_aDirection.Add(5, new int[] { 3, 4, 5, 6, 7 } );
            m_aDirection.Add(6, new int[] { 4, 5, 6, 7, 0 } );
            m_aDirection.Add(7, new int[] { 7, 0, 1, 5, 6 } );

        }

        /// <summary>
        /// Clears the blobs and restores the unreversed offset order; the bitmap, colour and
        /// direction table stay as they are.
        /// </summary>
        public void Reset()
        {
            m_aBlob.Clear();

            m_aPoint = Definitions.EnvironmentPointListClockwise.ToArray();
        }

        public List<Blob> Blobs
        {
            get { return m_aBlob; }
        }
        
       

        /// <summary>
        /// Results accumulate in Blobs only; a point whose column has no matching pixel at or below
        /// it produces no blob.
        /// </summary>
        public void Create(IEnumerable<Point> _aInt)
        {
            foreach (Point a in _aInt)
            {
                Create(a);
            }
        }

        public List<Point> Create(Point _ptStart)
        {
            return Create(_ptStart.X, _ptStart.Y);
        }
        
        /// <summary>
        /// Returns null when column _nX has no matching pixel at or below row _nY, otherwise the
        /// list produced by the current trace mode.
        /// </summary>
        public List<Point> Create(int _nX, int _nY)
        {
            List<Point> aSnake = new List<Point>();

            Point ptStart = FindStartPoint(_nX, _nY);
            
            if (ptStart == m_NoPoint) return null;
          

            int nDirection = 0;
            
            switch (m_SNAKE_MODE)
            {
                case DIRECTION_SNAKE_MODE.TRACE_ON_CONTOUR:
                    aSnake = TraceOnContour(aSnake, ref ptStart, ref nDirection);
                    break;

                case DIRECTION_SNAKE_MODE.TRACE_LEFT_PIXELS:
                    aSnake = TraceLeftPixels(aSnake, ptStart);
                    break;

                case DIRECTION_SNAKE_MODE.TRACE_RIGHT_PIXELS:
                    aSnake = TraceRightPixels(aSnake, ptStart);
                    break;
            }



            return aSnake;
        }

        protected List<Point> TraceLeftPixels(List<Point> _aSnake, Point _ptStart)
        {
            return null;
        }

        protected List<Point> TraceRightPixels(List<Point> _aSnake, Point _ptStart)
        {
            return null;
        }

        /// <summary>
        /// The first matching neighbour of ptStart becomes ptFirst, and later steps are appended
        /// when new. The walk ends on returning to ptStart, on finding no neighbour, or after more
        /// than maxFailCount revisits. If ptStart has no matching neighbour it returns null and
        /// adds no blob.
        /// </summary>
        protected List<Point> TraceOnContour(List<Point> aSnake, ref Point ptStart, ref int nDirection)
        {
            int x = ptStart.X;
            int y = ptStart.Y;
            Point ptSnake = new Point(x, y);

          

            // Provide next point
            ptSnake = GetNextConnectedPixel(ptStart, ref nDirection);

            if (ptSnake == m_NoPoint) return null;
            Point ptFirst = ptSnake;


            Point ptOldStart = new Point(x, y);

            bool bRepeat = false;
            int failcount = 0;
            // Limits how many revisited points the loop tolerates before it stops.
            int maxFailCount = 1000;

            int iii = 0;
            while (!bRepeat)
            {
                // contour tracer provide start directions
                ptSnake = GetNextConnectedPixel(ptSnake, ref nDirection);
                // look next connected point
                if (ptSnake == ptStart || ptSnake == m_NoPoint)
                {
                    bRepeat = true;
                    break;   // we are finished
                }
                else if (!aSnake.Contains(ptSnake) && ptSnake != m_NoPoint)
                {
                    aSnake.Add(ptSnake);
                }

                else
                {
                    // Reversing changes which offset each table index refers to, so the next step
                    // from the same direction probes other neighbours; the reversal persists after
                    // this trace returns.
                    Array.Reverse(m_aPoint, 0, m_aPoint.Length);
                    failcount++;
                    if (failcount > maxFailCount)
                    {
                        break;
                    }
                }
                iii++;
            }

            // ptStart and ptFirst are added because aSnake may lack them, so the box covers the
            // whole walk. Example: points with x 3 to 7 and y 2 to 5 give a rectangle at (3, 2)
            // sized 5 by 4.
            List<Point> aBoxPoint = new List<Point>(aSnake);
            aBoxPoint.Add(ptStart);
            aBoxPoint.Add(ptFirst);
            PointListEvaluator pde = new PointListEvaluator(aBoxPoint);

            // FromLTRB treats Max as exclusive, so one is added to include the last column and row.
            Rectangle r = Rectangle.FromLTRB(pde.XInterval.Min, pde.YInterval.Min, pde.XInterval.Max + 1, pde.YInterval.Max + 1);


            int nIndex = 0 ;
            Blob oBlob = new Blob( nIndex++ );
            oBlob.SpannedRectangle = r;
          
             oBlob.m_aPoint.AddRange(aSnake);

            m_aBlob.Add(oBlob);
            return aSnake;

        }

        /// <summary>
        /// Returns the first pixel at or below _nYStart in column _nXStart whose ARGB equals
        /// m_Color, or m_NoPoint if none does. _nXStart must lie inside the bitmap because only
        /// rows are bounded.
        /// </summary>
        private Point FindStartPoint(int _nXStart, int _nYStart)
        {
            bool bFound     = false;
            Color color     = Color.Transparent;
            int num         = 0;
            for (int i = _nYStart; i < m_nHeight; i++)
            {
                color = m_Bitmap.GetPixel(_nXStart, i );
                // Colours are compared by ARGB value, so a named colour matches the same ARGB
                // from GetPixel.
                if (color.ToArgb() == m_Color.ToArgb())
                {
                    num = i;
                    bFound = true;
                    break;
                }
            }

            if (bFound)
            {
                return new Point(_nXStart, num);
            }

            return m_NoPoint;
        }

      
        /// <summary>
        /// Tries the five offsets listed for _nStartDirection, skips any that fall outside the
        /// bitmap, and returns the first neighbour with the target ARGB, storing its offset index
        /// as the new direction. With none found it returns (-1, -1) and leaves the direction
        /// unchanged. Example: direction 0 tries indices 0, 1, 2, 6, 7 in that order.
        /// </summary>
        public Point GetNextConnectedPixel(Point _point, ref int _nStartDirection)
        {
            int x = _point.X;
            int y = _point.Y;

            int nINDEX_POINT_X = -1;
            int nINDEX_POINT_Y = -1;

            Point p = m_NoPoint;

         
            IEnumerable<int> aLoop = m_aDirection[_nStartDirection];

    
           foreach(int nIndex in aLoop)
           {
                p = m_aPoint[nIndex];

                nINDEX_POINT_X = x + p.X;
                nINDEX_POINT_Y = y + p.Y;

                if (nINDEX_POINT_X < 0 || nINDEX_POINT_Y < 0 || nINDEX_POINT_Y > m_nHeight - 1 || nINDEX_POINT_X > m_nWidth - 1)
                {
                    continue;
                }

                if (m_Bitmap.GetPixel(nINDEX_POINT_X, nINDEX_POINT_Y).ToArgb() == m_Color.ToArgb())
                {
                    _nStartDirection = nIndex;

                    Debug.WriteLine(new Point(nINDEX_POINT_X, nINDEX_POINT_Y).ToString() + " " + _nStartDirection);
                    return new Point(nINDEX_POINT_X, nINDEX_POINT_Y);
                }

            }

            return new Point(-1, -1);
        }

        
        #region IEnumerable Members

        /// <summary>
        /// Enumerates the live blob list, so calling Create or Reset while enumerating makes the
        /// enumerator throw.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return m_aBlob.GetEnumerator();
        }

        #endregion
    }

  
  
 
}
