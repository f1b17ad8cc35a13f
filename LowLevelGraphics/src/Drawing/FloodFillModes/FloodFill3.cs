/*
 * Breadth-first flood fill. The bitmap is locked as 32bpp ARGB and copied into an int array.
 * Pixels that are 4-connected to the seed and exactly equal to its ARGB value are recoloured in
 * that array, and the array is then copied back and the bits unlocked.
 */
using System.Collections.Generic;
using System.Drawing;

namespace LowLevelGraphics.Drawing.FloodFillModes {
	public class FloodFill3 : AbstractFloodFill {

		#region [ Constructor ]

		public FloodFill3() { ;}

		internal FloodFill3( FloodFill3 _floodFill3 ) {
		}
		#endregion

		#region [ Methodes ]

		protected void FloodFill( UnsafeBitmap bitmap, int x, int y, Color color ) {
			// The pixels are handled as 32-bit values, so the bitmap is locked as 32bpp ARGB.
			System.Drawing.Imaging.BitmapData data = bitmap.InternalBitmap.LockBits( new Rectangle( 0, 0, bitmap.Width, bitmap.Height ), System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb );
			// Each row holds Stride / 4 ints: a width-100 image with Stride 400 puts pixel (3, 2)
			// at 3 + 2 * 100 = 203.
			int[] bits = new int[data.Stride / 4 * data.Height];
			System.Runtime.InteropServices.Marshal.Copy( data.Scan0, bits, 0, bits.Length );

			System.Collections.Generic.LinkedList<Point> check = new System.Collections.Generic.LinkedList<Point>();
			int floodTo = color.ToArgb();
			int floodFrom = bits[x + y * data.Stride / 4];
			bits[x + y * data.Stride / 4] = floodTo;

			// When the colours are equal, filled pixels would match again, so nothing is queued.
			if( floodFrom != floodTo ) {
				check.AddLast( new Point( x, y ) );
				while( check.Count > 0 ) {
					Point cur = check.First.Value;
					check.RemoveFirst();
					foreach( Point off in new Point[] {
					new Point(0, -1), new Point(0, 1),
					new Point(-1, 0), new Point(1, 0)}) {
						Point next = new Point( cur.X + off.X, cur.Y + off.Y );
						if( next.X >= 0 && next.Y >= 0 &&
							next.X < data.Width && next.Y < data.Height ) {
							if( bits[next.X + next.Y * data.Stride / 4] == floodFrom ) {
								check.AddLast( next );
								// Recolouring a pixel when it is enqueued keeps it from being
								// queued twice.
								bits[next.X + next.Y * data.Stride / 4] = floodTo;
							}
						}
					}
				}
			}
			System.Runtime.InteropServices.Marshal.Copy( bits, 0, data.Scan0, bits.Length );
			bitmap.InternalBitmap.UnlockBits( data );
		}
		#endregion

		#region [ Overriden Methodes ]

		public override void Fill( UnsafeBitmap _bitmap, int _nX, int _nY, Color _color ) {
			FloodFill( _bitmap, _nX, _nY, _color );
		}

		public override object Clone() {
			return new FloodFill3( this );
		}
		#endregion
	}

}
