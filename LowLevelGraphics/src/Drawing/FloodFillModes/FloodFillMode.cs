using System.Collections.Generic;
using System.Drawing;

namespace LowLevelGraphics.Drawing.FloodFillModes {
	/// <summary>
	/// Default fill strategy: paints the 4-connected region of pixels that have the seed pixel's
	/// colour with the given colour. Works through GetPixel/SetPixel, so any pixel format is fine.
	/// </summary>
	public class FloodFillMode : AbstractFloodFill {

		#region [ Constructor ]

		public FloodFillMode() { }

		internal FloodFillMode( FloodFillMode _floodFillMode ) {
		}
		#endregion

		#region [ Overriden Methodes ]

		public override void Fill( UnsafeBitmap _bitmap, int _nX, int _nY, Color _color ) {
			int nWidth = _bitmap.Width;
			int nHeight = _bitmap.Height;
			if( _nX < 0 || _nY < 0 || _nX >= nWidth || _nY >= nHeight ) {
				return;
			}
			int nFrom = _bitmap.GetPixel( _nX, _nY ).ToArgb();
			// Filling a region with its own colour would change nothing.
			if( nFrom == _color.ToArgb() ) {
				return;
			}

			// Visited pixels are marked, since a 24-bit picture may not keep the colour's alpha.
			bool[,] aVisited = new bool[nWidth, nHeight];
			Queue<Point> queue = new Queue<Point>();
			aVisited[_nX, _nY] = true;
			_bitmap.SetPixel( _nX, _nY, _color );
			queue.Enqueue( new Point( _nX, _nY ) );
			while( queue.Count > 0 ) {
				Point point = queue.Dequeue();
				foreach( Point next in new Point[] {
					new Point( point.X, point.Y - 1 ), new Point( point.X, point.Y + 1 ),
					new Point( point.X - 1, point.Y ), new Point( point.X + 1, point.Y ) } ) {
					if( next.X >= 0 && next.Y >= 0 && next.X < nWidth && next.Y < nHeight
						&& !aVisited[next.X, next.Y] && _bitmap.GetPixel( next.X, next.Y ).ToArgb() == nFrom ) {
						aVisited[next.X, next.Y] = true;
						_bitmap.SetPixel( next.X, next.Y, _color );
						queue.Enqueue( next );
					}
				}
			}
		}

		public override object Clone() {
			return new FloodFillMode( this );
		}
		#endregion
	}
}
