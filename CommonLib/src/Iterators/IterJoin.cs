namespace CommonLib.Iterators
{
    using System.Collections;
    using CommonLib.Iterators.Interfaces;
    /// <summary>
    /// IEnumerator wrapping the enumerators of a group of IEnumerables.
    /// </summary>
    class IterJoin : IterDirectBase, IDirectIterator
    {
        /// <summary>
        /// Enumerables are walked in array order; m_nCurrColl is the array position of the one
        /// being enumerated, -1 before the first.
        /// </summary>
        protected IEnumerable[] m_aEnumerable;

        protected int m_nCurrColl;

        /// <summary>
        /// Initializes the iterator to enumerate the elements of the enumerables specified.
        /// </summary>
        public IterJoin(params IEnumerable[] _aEnumerable)
        {
            m_aEnumerable = _aEnumerable;
            Reset();
        }

        #region Methods

        /// <summary>
        /// Sets the iterator to its initial position, before the first enumerable.
        /// </summary>
        public void Reset()
        {
            // Init flags
            m_nOrigIndex = -1;
            m_nCurrIndex = -1;
            m_bAtEnd = false;
            m_nCurrColl = -1;
            _enumerator = null;
        }

        /// <summary>
        /// Moves to the next element, continuing with the first element in the next nondegenerate enumerable.
        /// </summary>
        /// <returns><c>true</c> if the iterator is sitting on an element of
        /// one of the enumerables, <c>false</c> if all enumerables are exhausted.</returns>
        public bool MoveNext()
        {
            // Loops so that empty enumerables are skipped: for example, with three enumerables
            // where the second is empty, the call after the first one's last element goes straight
            // to the third one's first element.
            while (_enumerator == null || !_enumerator.MoveNext())
            {
                // All enumerables are exhausted. The indexes move one past the last element only
                // once, so repeated calls after the end return false without drifting further.
                if (m_nCurrColl >= m_aEnumerable.Length - 1)
                {
                    if (!m_bAtEnd)
                    {
                        ++m_nCurrIndex;
                        ++m_nOrigIndex;
                        m_bAtEnd = true;
                    }
                    return false;
                }
                _enumerator = m_aEnumerable[++m_nCurrColl].GetEnumerator();
                // The original index counts within the enumerable now being walked, while
                // m_nCurrIndex keeps counting across the whole join.
                m_nOrigIndex = -1;
            }
            ++m_nCurrIndex;
            ++m_nOrigIndex;
            return true;
        }

        #endregion
    }
}
