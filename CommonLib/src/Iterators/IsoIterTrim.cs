/*
 * Drops a number of items from each end of the base's item list, treating negative counts as zero.
 */
using System;

namespace CommonLib.Iterators
{
	internal class IsoIterTrim : IsoIterAll
	{
		public IsoIterTrim(System.Collections.IEnumerable _enumerable, int _nTrimAtStart, int _nTrimAtEnd) : base(_enumerable)
		{
			if (_nTrimAtStart < 0)
			{
				_nTrimAtStart = 0;
			}
			if (_nTrimAtEnd < 0)
			{
				_nTrimAtEnd = 0;
			}

			// When both trims together reach the item count nothing would remain; for example, 5
			// items trimmed by 2 and 3 gives an empty list.
			if (! (_nTrimAtStart + _nTrimAtEnd < m_alItems.Count))
			{
				m_alItems.Clear();
			} 
			else
			{
				// The end is cut first so the start index stays valid. For example, with 6 items
				// trimmed by 1 and 2, indexes 4 and 5 are removed, then index 0.
				m_alItems.RemoveRange(m_alItems.Count - _nTrimAtEnd, _nTrimAtEnd);
				m_alItems.RemoveRange(0, _nTrimAtStart);
			}
		}
	}
}
