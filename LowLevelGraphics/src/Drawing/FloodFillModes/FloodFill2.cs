/*
 * Marks cells of a width-by-height grid f by scanning rows and extending runs across zero cells,
 * then paints every marked cell of the bitmap. The scan only works on a row whose flag in x1 is
 * set, caps rows and columns at 200, and stops after a row that leaves the mark counter xaa at
 * zero.
 */
using System.Drawing;

namespace LowLevelGraphics.Drawing.FloodFillModes {
	public class FloodFill2 {

		public void FloodFill22( UnsafeBitmap _bitmap, int _x, int _y, Color _color ) {

			int d;
			int xstart,xend;
			int my,mx;
			int wys=_bitmap.Width,szer=_bitmap.Height;
			int c;

			bool[] x1 = new bool[wys];
			bool[] y1 = new bool[szer];

			int[,] f= new int[wys,szer];

			int xaa;
			bool b;


			my = 200;
			mx = 200;
			xaa = 0;

			d = 0;
			for( c = 0; c < my; c++ ) {
				if( x1[c] ) {
					x1[c] = false;
					b = false;


					xstart = 0;
					xend = 0;


					while( mx >= xend ) {
						if( f[xend,c] != 0 ) {
							//dodawanie
							if( b == true ) {
								d = xstart;
								while( d < xend ) {
									f[d,c] = 1;
									y1[d] = true;
									xaa++;
									d++;
								}
								b = false;
							}
							while( xend + 1 <= mx && f[xend + 1,c] == 0 ) {
								f[xend + 1,c] = 1;
								y1[xend + 1] = true;

								xaa++;
								xend++;
							}

						}
						if( b == false ) {
							xstart = xend;
							b = true;
						}
					}
					b = false;
					xend++;
				}

				// end of line
				if( xaa == 0 ) {
					break;
				}
			}
			// Paint Field
			for( c = 0; c < szer; c++ ) {
				for( xend = 0; xend < wys; xend++ ) {
					if( f[xend,c] > 0 ) {
						// Paints with Color.Red whatever _color was passed.
						_bitmap.SetPixel( xend, c, Color.Red );
					}
				}
			}


		}    // -FloodFill
	}

}
