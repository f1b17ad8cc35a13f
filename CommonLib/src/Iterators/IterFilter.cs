namespace CommonLib.Iterators
{
    using System;
    using System.Collections;
    using CommonLib.Iterators.Interfaces;
    using CommonLib.Iterators.Predicates;

    /// <summary>
    /// IEnumerator wrapping a "safe" enumerator over an enumerable sequence
    /// filtered by a predicate.
    /// </summary>
    class IterFilter : IterDirectBase, IDirectIterator
    {
        #region Fields
        /// <summary>The <c>Predicate</c> to filter the incoming sequence.</summary>
        protected Predicate m_predFilter;
        #endregion Fields
        /// <summary>
        /// Initializes the IEnumerator to iterate over the filtered sequence.
        /// </summary>
        /// <param name="_enumerable">The original enumerable sequence from which iteration<br/>
        /// will continue to consume each element, one and only once, in its enumerated order<br/>
        /// as long as the predicate parameter <c>_predFilter</c> is <c>true</c> when<br/>
        /// asked to make it so.</param>
        /// <param name="_predFilter">The <c>Predicate</c> used to filter<br/>
        /// the <c>_enumerable</c>  before giving it to the output enumerator (this one).</param>
        public IterFilter(IEnumerable _enumerable, Predicate _predFilter)
        {
            // The enumerator is taken once. Reset relies on the source's own Reset, which some
            // enumerators do not support.
            _enumerator = _enumerable.GetEnumerator();
            m_predFilter = _predFilter;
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
        /// Advances the enumerator by one and returns the next element<br/>
        /// that is not rejected by the specified predicate.
        /// </summary>
        /// <returns>the next accepted element</returns>
        /// <remarks>If the original (filtered) enumerable sequence has no (more) elements, the user<br/>
        /// should check the value of the <c>AtEnd</c> property (or that of the index <c>m_nCurrIndex</c>)
        /// of this enumerator.</remarks>
        public bool MoveNext()
        {
            while(_enumerator.MoveNext())
            {
                // The original index counts every element that is examined; the current index
                // counts only the accepted ones.
                ++m_nOrigIndex;
                // A null predicate accepts every element.
                if(m_predFilter == null || m_predFilter(_enumerator.Current))
                {
                    ++m_nCurrIndex;
                    return true;
                }
            }
            // On exhaustion both indexes step one past the end only once, so repeated calls after
            // the end leave them unchanged.
            if(!m_bAtEnd)
            {
                ++m_nCurrIndex;
                ++m_nOrigIndex;
                m_bAtEnd = true;
            }
            return false;
        }

        #endregion
    }
}
