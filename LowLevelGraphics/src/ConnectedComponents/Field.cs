/*
 * A square grid of colors, filled at construction with random black or white pixels.
 * WhitePercentage sets the share of white cells, and the default is a 5 by 5 grid at 0.5.
 */
using System;

namespace ConnectedComponents
{
	public class Field : FieldBase<System.Drawing.Color>
	{
		/// <summary>
		/// One static Random is shared, so every Field and GetRandomColor draw from the same
		/// sequence.
		/// </summary>
		private static Random random = new Random();

		private double whitePercentage;

		public Field()
			: this(0.5, 5)
		{
		}

		public Field(double whitePercentage, int fieldSize)
			: base(new System.Drawing.Size(fieldSize, fieldSize))
		{
			WhitePercentage = whitePercentage;
			InitializeField();
		}

		public double WhitePercentage
		{
			get { return whitePercentage; }
			set { whitePercentage = value; }
		}

		private void InitializeField()
		{
			field = new System.Drawing.Color[Size.Width, Size.Height];
			for (int i = 0; i < Size.Width; i++)
			{
				for (int j = 0; j < Size.Height; j++)
				{
					this[i, j] = GetRandomElement();
				}
			}
		}

		private System.Drawing.Color GetRandomElement()
		{
			// random.Next(100) yields 0 to 99, so 0.5 makes white for 0 to 49, which is 50 of 100
			// values. A value of 0 gives all black, and 1 or more gives all white.
			return (random.Next(100) < 100 * WhitePercentage) ? System.Drawing.Color.White : System.Drawing.Color.Black;
		}

		public static System.Drawing.Color GetRandomColor()
		{
			return System.Drawing.Color.FromArgb(random.Next(0, 256), random.Next(0, 256), random.Next(0, 256));
		}
	}
}
