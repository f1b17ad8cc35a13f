using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

namespace LowLevelGraphics.Drawing.FloodFillModes {
	/// <summary>
	/// Floodfill using a mask
	/// </summary>
	public class MapFill : AbstractFloodFill {

		/// <summary>
		/// Constructor
		/// </summary>
		public MapFill() { ;}

		/// <summary>
		/// Internal constructor
		/// </summary>
		/// <param name="_mapFill"></param>
		internal MapFill( MapFill _mapFill ) {
		}

		#region [ Static Methodes ]

		/// <summary>
		/// Checks if the Pixel inside the bounds of the image
		/// </summary>
		/// <param name="pos"></param>
		/// <param name="bmd"></param>
		/// <returns></returns>
		private static Boolean CheckPixel( Point pos, BitmapData bmd ) {
			// True only for coordinates inside 0..Width-1 and 0..Height-1.
			return ( ( pos.X > -1 ) && ( pos.Y > -1 ) && ( pos.X < bmd.Width ) && ( pos.Y < bmd.Height ) );
		}
		
		/// <summary>
		/// returns the color value of the pixel
		/// </summary>
		/// <param name="pos"></param>
		/// <param name="bmd"></param>
		/// <returns></returns>
		private static Color GetPixel( Point pos, BitmapData bmd ) {
			if( !CheckPixel( pos, bmd ) ) return Definitions.Black;
			// Each pixel takes 4 bytes in B, G, R, A order; x = 3, y = 2 with stride 40 gives
			// offset 80 + 12 = 92.
			int offset = pos.Y * bmd.Stride + 4 * pos.X;
			return Color.FromArgb(
					System.Runtime.InteropServices.Marshal.ReadByte( bmd.Scan0, offset + 2 ),
					System.Runtime.InteropServices.Marshal.ReadByte( bmd.Scan0, offset + 1 ),
					System.Runtime.InteropServices.Marshal.ReadByte( bmd.Scan0, offset )
			);
		}

		/// <summary>
		/// sets the color value of the pixel
		/// </summary>
		/// <param name="pos"></param>
		/// <param name="bmd"></param>
		/// <param name="c"></param>
		private static void SetPixel( Point pos, BitmapData bmd, Color c ) {
			if( !CheckPixel( pos, bmd ) ) return;
			int offset = pos.Y * bmd.Stride + 4 * pos.X;
			// The alpha byte is always written as 255, so filled pixels come out opaque.
			System.Runtime.InteropServices.Marshal.WriteByte( bmd.Scan0, offset + 2, c.R );
			System.Runtime.InteropServices.Marshal.WriteByte( bmd.Scan0, offset + 1, c.G );
			System.Runtime.InteropServices.Marshal.WriteByte( bmd.Scan0, offset, c.B );
			System.Runtime.InteropServices.Marshal.WriteByte( bmd.Scan0, offset + 3, 255 ); //Alpha Value
		}

		/// <summary>
		/// One stack is shared by every call and instance, so fills must not run at the same time.
		/// </summary>
		static System.Collections.Stack stack = new System.Collections.Stack();
		/// <summary>
		/// The fill is iterative, with an explicit stack instead of recursion, and spreads only to
		/// the four direct neighbours that equal org.
		/// </summary>
		static void FillPixel( Point pos, BitmapData bmd, Color c, Color org ) {
			System.Drawing.Point pt = new System.Drawing.Point( 0, 0 );

			stack.Push( pos );
			do {
				// Grab the next point
				pt = (System.Drawing.Point)stack.Pop();

				// Fill it in
				SetPixel( pt, bmd, c );

				// Check each point around it....
				if( GetPixel( new Point( pt.X + 1, pt.Y ), bmd ) == org ) stack.Push( new Point( pt.X + 1, pt.Y ) );
				if( GetPixel( new Point( pt.X, pt.Y - 1 ), bmd ) == org ) stack.Push( new Point( pt.X, pt.Y - 1 ) );
				if( GetPixel( new Point( pt.X - 1, pt.Y ), bmd ) == org ) stack.Push( new Point( pt.X - 1, pt.Y ) );
				if( GetPixel( new Point( pt.X, pt.Y + 1 ), bmd ) == org ) stack.Push( new Point( pt.X, pt.Y + 1 ) );
			} while( stack.Count > 0 );
		}

		public static UnsafeBitmap Fill( UnsafeBitmap img, Point pos, Color color ) {

			// The byte offsets above assume 4 bytes per pixel, so the bitmap is locked as 32bpp ARGB.
			BitmapData data = img.InternalBitmap.LockBits( new Rectangle( 0, 0, img.Width, img.Height ), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb );
			Color orgColor = GetPixel( pos, data );
			// A pixel that already has the fill colour's RGB is left alone, since filled pixels would match it again.
			if( orgColor != Color.FromArgb( color.R, color.G, color.B ) ) FillPixel( pos, data, color, orgColor );
			img.InternalBitmap.UnlockBits( data );
			return img;
		}
		#endregion

		#region [ Overridden Methodes ]

		/// <summary>
		/// Fills 
		/// </summary>
		/// <param name="_bitmap"></param>
		/// <param name="_nX"></param>
		/// <param name="_nY"></param>
		/// <param name="_color"></param>
		public override void Fill( UnsafeBitmap _bitmap, int _nX, int _nY, Color _color ) {
			Fill( _bitmap, new Point( _nX, _nY ), _color );
		}

		/// <summary>
		/// Clones the fill algorithm
		/// </summary>
		/// <returns></returns>
		public override object Clone() {
			return new MapFill( this );
		}

		#endregion
	}
}
