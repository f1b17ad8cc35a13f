using System.Collections.Generic;

namespace ConnectedComponents
{
	public class SpanList : List<Span>
	{
		/// <summary>
		/// True when one span of this list has the colour of _span and shares at least one column
		/// with it (4-neighbourhood: spans that touch only at a corner do not count).
		/// </summary>
		public bool IntersectsWith(Span _span)
		{
			foreach (Span span in this)
			{
				if (span.Color == _span.Color && span.StartX <= _span.EndX && _span.StartX <= span.EndX)
					return true;
			}
			return false;
		}
	}
}
