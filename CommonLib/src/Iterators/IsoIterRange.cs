/*
 * Iterates over a window of the items IsoIterAll collected. The window is clipped to the list, and
 * it is left empty when it starts past the end or its count is not positive.
 */
using System;
using System.Collections;

namespace CommonLib.Iterators
{
    internal class IsoIterRange : IsoIterAll
    {
        public IsoIterRange(IEnumerable _enumerable, int _nIndex, int _nCount)
            : base(_enumerable)
        {

            if (_nIndex < 0)
            {
                // A negative start shortens the count: with 10 items, index -2 and count 5 become
                // index 0 and count 3, giving items 0 to 2.
                _nCount += _nIndex;
                _nIndex = 0;
            }

            if (_nIndex >= m_alItems.Count || _nCount <= 0)
            {
                m_alItems.Clear();
            }
            else
            {
                if (_nIndex + _nCount >= m_alItems.Count)
                {
                    _nCount = m_alItems.Count - _nIndex;
                }

                m_alItems = m_alItems.GetRange(_nIndex, _nCount);
            }


        }
    }
}
