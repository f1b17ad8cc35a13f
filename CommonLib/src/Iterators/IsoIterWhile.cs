/*
 * Keeps the leading items for which the predicate holds and removes everything from the first
 * failing item onward. A null predicate keeps every item.
 */
using System;

namespace CommonLib.Iterators
{
	internal class IsoIterWhile : IsoIterAll
	{
		public IsoIterWhile(System.Collections.IEnumerable _enumerable, Predicates.Predicate _predWhile) : base (_enumerable)
		{
			if (_predWhile == null)
			{
				return;
			}
			for (int i = 0; i < m_alItems.Count; i++)
			{
				if (! _predWhile((Object) m_alItems[i]))
				{
					m_alItems.RemoveRange(i, m_alItems.Count - i);
					break;
				}
			}
		}
	}
}
