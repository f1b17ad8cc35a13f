/*
 * A generic two-dimensional grid indexed as [x, y]. Derived classes must allocate field
 * themselves, because the indexer reads it directly.
 */
using System.Drawing;

namespace ConnectedComponents
{
	public class FieldBase<T>
	{
		protected T[,] field;

		private Size mSize;
		
		public FieldBase(Size initialSize)
		{
			Size = initialSize;
		}
		
		public T this[int x, int y]
		{
			get {return field[x, y];}
			set {field[x, y] = value;}
		}

		public Size Size
		{
			get {return mSize;}
			set 
			{
				// A size with a non-positive side is ignored silently and the previous size stays.
				if (value.Width <= 0 || value.Height <= 0)
					return;
				mSize = value;
			}
		}
	}
}
