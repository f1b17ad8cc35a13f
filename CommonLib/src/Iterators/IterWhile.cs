namespace CommonLib.Iterators
{
    using System;
    using System.Collections;
    using CommonLib.Iterators.Interfaces;
    using CommonLib.Iterators.Predicates;
    /// <summary>
    /// IEnumerator wrapping an enumerator over elements from an enumerable
    /// sequence until the first one (if any) that is rejected by a predicate.
    /// </summary>
    class IterWhile : IterDirectBase, IDirectIterator
    {
    #region Fields
        /// <summary>The <c>Predicate</c> to filter the incoming sequence.</summary>
        protected Predicate m_predWhile;
    #endregion Fields
        /// <summary>
        /// Initializes the enumerator over some truncated subsequence of the<br/>
        /// enumerable <c>_enumerable</c>.
        /// </summary>
        /// <param name="_enumerable">The enumerable sequence from which iteration<br/>
        /// will continue to consume each element, one and only once, in its enumerated order<br/>
        /// as long as each is acceptable to the predicate <c>_predWhile</c>.</param>
        /// <param name="_predWhile">The first element for which the predicate<br/>
        /// returns <c>false</c> ends enumeration.</param>
        public IterWhile(IEnumerable _enumerable, Predicate _predWhile)
        {
            _enumerator = _enumerable.GetEnumerator();
            m_predWhile = _predWhile;
            m_nCurrIndex = -1;
            m_nOrigIndex = -1;
            m_bAtEnd = false;
        }

    #region Methods
        /// <summary>
        /// Sets the enumerator to its initial position, which is one before the<br/>
        /// first element in the collection.
        /// </summary>
        public void Reset()
        {
            m_nCurrIndex = -1;
            m_nOrigIndex = -1;
            m_bAtEnd = false;
            _enumerator.Reset();
        }

        /// <summary>
        /// Moves the enumerator ahead one element and returns it,<br/>
        /// only if all prior element (including it)<br/>
        /// are accepted by the predicate.
        /// When some element is rejected or the last element is reached,<br/>
        /// the enumerator sets the <c>m_bAtEnd</c> flag and terminates.
        /// </summary>
        /// <returns><code>true</code> if the iterator is sitting on an element of
        /// the enumerable after the indexer has been incremented, <code>false</code> if the
        /// indexer has exceeded the bounds of the count of elements in the enumerable
        /// or a predicate rejected that particular current element (which is then not
        /// returned in the current iteration).</returns>
        public bool MoveNext()
        {
            // Once an element is rejected the iteration stays finished, even if later elements
            // would pass, until Reset is called.
            if(m_bAtEnd) return false;
            if(_enumerator.MoveNext() &&
                (m_predWhile == null || m_predWhile(_enumerator.Current)))
            {
                ++m_nCurrIndex;
                ++m_nOrigIndex;
                return true;
            }
            // Both the rejected element and the end of the sequence leave the indexes one past the
            // last element that was returned. For example, with 1, 2, 9 and "less than 5", the end
            // is reached with index 2.
            ++m_nCurrIndex;
            ++m_nOrigIndex;
            m_bAtEnd = true;
            return false;
        }
    #endregion Methods
    }
}
