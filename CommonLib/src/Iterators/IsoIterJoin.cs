/*
 * Flattens several enumerables into one ArrayList in m_alItems, keeping argument order and
 * duplicates, then calls Reset once loading is done.
 */
using System.Collections.Generic;
using System.Collections;

namespace CommonLib.Iterators
{
    class IsoIterJoin : IsoIterAll
    {
        public IsoIterJoin(params IEnumerable[] _aEnumerable)
        {
            m_alItems = new ArrayList();
            // Each source is enumerated fully here, so later changes to it do not show up in this
            // object.
            foreach (IEnumerable enumerable in _aEnumerable)
            {
                foreach (object obj in enumerable)
                {
                    m_alItems.Add(obj);
                }
            }
            Reset();
        }
    }
}
