using System.Drawing;

namespace ConnectedComponents
{
	/// <summary>
	/// A run of pixels of one colour on one line, from StartX to EndX inclusive.
	/// </summary>
	public class Span
	{
		public int StartX { get; set; }
		public int EndX { get; set; }
		public int Y { get; set; }
		public Color Color { get; set; }

		public override string ToString()
		{
			return string.Format("Y {0}: {1}..{2} {3}", Y, StartX, EndX, Color);
		}
	}
}
