/*
 * Iterates over the items IsoIterAll collected, put into random order by a Fisher–Yates shuffle
 * that uses one Random shared by all instances.
 */
using System;
using System.Collections;

namespace CommonLib.Iterators
{
    internal class IsoIterShuffle : IsoIterAll
    {
        public IsoIterShuffle(IEnumerable _enumerable)
            : base(_enumerable)
        {

            for (int i = 1; i < m_alItems.Count; i++)
            {
                // j runs from 0 to i inclusive, so an item may stay in place and every order is
                // equally likely.
                int j = _rand.Next(i + 1);
                // swap list items at places i and j
                object o = m_alItems[i];
                m_alItems[i] = m_alItems[j];
                m_alItems[j] = o;
            }


        }

        protected static Random _rand = new Random();
    }
}
