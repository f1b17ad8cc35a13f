/*
 * Narrows the base snapshot to the items the predicate accepts; a null predicate keeps every item.
 */
using System;
using System.Collections;
using CommonLib.Iterators.Predicates;

namespace CommonLib.Iterators
{
    internal class IsoIterFilter : IsoIterAll
	{
		#region c-tor
        public IsoIterFilter(IEnumerable _enumerable, Predicate _predFilter)
			:base(_enumerable)
		{
			// create a filtered list
			ArrayList alFiltered = new ArrayList();
			foreach (object o in m_alItems)
			{
				if ((_predFilter == null) || _predFilter(o))
					alFiltered.Add(o);
			}
			// A new list replaces the field, so a list shared with another iterator stays
			// unchanged.
			m_alItems = alFiltered;					
		}
		#endregion
	}
}
