namespace CommonLib.Iterators
{
    using System;
    using System.Collections;
    /// <summary>
    /// Iterates over a sorted shallow copy of the original enumerable.
    /// </summary>
    class IsoIterSort : IsoIterAll
    {
        #region Constructors
        /// <summary>
        /// Iterates over a sorted shallow copy of the original enumerable,<br/>
        /// using the default <c>Comparer</c> class to compare the sequenced elements.
        /// </summary>
        /// <param name="_enumerable">The original enumerable sequence on which this sorted-iterator<br/>
        /// is the "isolated iterator."</param>
        public IsoIterSort(IEnumerable _enumerable)
            : this(_enumerable, Comparer.Default)
        {
        }

        /// <summary>
        /// Iterates over a sorted shallow copy of the original enumerable,<br/>
        /// using the specified <c>IComparer</c> class to compare the sequenced elements.
        /// </summary>
        /// <param name="_enumerable">The original enumerable sequence on which this sorted-iterator<br/>
        /// is the "isolated iterator."</param>
        /// <param name="_comparer">The <c>Comparer</c> to use in comparing sequenced objects.</param>
        public IsoIterSort(IEnumerable _enumerable, IComparer _comparer)
            : base(_enumerable)
        {
            // Sorts the copy in place with ArrayList.Sort, which is not stable: equal elements may
            // come out in any order. A mix of element types the comparer cannot compare throws
            // here in the constructor.
            m_alItems.Sort(_comparer);
        }
        #endregion
    }
}
