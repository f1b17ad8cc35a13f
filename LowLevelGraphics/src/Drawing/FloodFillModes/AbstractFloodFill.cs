/*
 * Base for flood fills: each subclass fills from a seed point and clones itself.
 */
using System;
using System.Drawing;

namespace LowLevelGraphics.Drawing.FloodFillModes {
	public abstract class AbstractFloodFill : IFill, ICloneable {

		#region [ Methodes ]

		public abstract void Fill( UnsafeBitmap _bitmap, int _nX, int _nY, Color _color );

		public abstract object Clone();

		#endregion
	}
}
