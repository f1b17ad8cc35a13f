namespace CommonLib.Iterators
{
    using System;
    using System.Collections;
    /// <summary>
    /// Iterates over a shallow copy of the original enumerable, sorted by dictionary value.
    /// </summary>
    class IsoIterSortDictValue : IsoIterAll
    {
        #region Constructors
        /// <summary>
        /// Iterates over a sorted shallow copy of the original enumerable,<br/>
        /// using the default <c>Comparer</c> class to compare the sequenced elements.
        /// </summary>
        /// <param name="_dict">An <c>IDictionary</c> object, assumed to be in<br/>
        /// key-ordered sequence; all of whose <c>Key</c>s or <c>Values</c> should be<br/>
        /// (un)boxable as common iComparable value types, such as <c>int</c> or <c>float</c>.<br/>
        /// The sequence is accessed by reference through the <c>Keys</c> (or <c>Values</c>)<br/>
        /// property of the original enumerable <c>_dict</c>, so any changes made through<br/>
        /// this isolated, sorting iterator will be reflected in subsequent key-ordered<br/>
        /// enumerations of the original enumerable.</param>
        public IsoIterSortDictValue(IDictionary _dict)
            : this(_dict, Comparer.Default)
        {
        }
        /// <summary>
        /// Iterates over a sorted shallow copy of the original enumerable,<br/>
        /// using the specified <c>IComparer</c> class to compare the sequenced elements.
        /// </summary>
        /// <param name="_dict">An enumerable object, assumed to be in a key-ordered sequence.</param>
        /// <param name="_comparer">The <c>Comparer</c> to use in comparing sequenced objects.</param>
        public IsoIterSortDictValue(IDictionary _dict, IComparer _comparer)
            : this(_dict.Keys, _dict, _comparer)
        {
        }

        /// <summary>
        /// Iterates over a sorted shallow copy of the original enumerable,<br/>
        /// using the specified <c>IComparer</c> class to compare the sequenced elements.
        /// </summary>
        /// <param name="_enumerableKeys">The original <c>Keys</c> in an <c>IEnumerable</c>,<br/>
        /// assumed to be in a key-ordered sequence.</param>
        /// <param name="_dict">The original enumerable sequence on which this sorted-iterator<br/>
        /// is the "isolated iterator."</param>
        public IsoIterSortDictValue(IEnumerable _enumerableKeys, IDictionary _dict)
            : this(_enumerableKeys, _dict, Comparer.Default)
        {
        }

        /// <summary>
        /// Iterates over a sorted shallow copy of the original enumerable,<br/>
        /// using the specified <c>IComparer</c> class to compare the sequenced elelments.
        /// </summary>
        /// <param name="_enumerableKeys">The original <c>Keys</c> in an <c>IEnumerable</c>,<br/>
        /// assumed to be in a key-ordered sequence; all of whose <c>Keys</c> or <c>Values</c><br/>
        /// should be (un)boxable as common iComparable value types, such as <c>int</c> or <c>float</c>.<br/>
        /// The sequence held in the <c>_enumerableKeys</c> is the original keys held<br/>
        /// by the enumerable <c>_dict</c>, so any changes made through this isolated,<br/>
        /// sorting iterator will be reflected in key-ordered enumerations of the original<br/>
        /// <c>_enumerableKeys</c>.</param>
        /// <param name="_dict">The original enumerable sequence on which this sorted-iterator<br/>
        /// is the "isolated iterator."</param>
        /// <param name="_comparer">The <c>Comparer</c> to use in comparing sequenced objects.</param>
        /// <remarks>The sequence is drawn in, accessed directly, by references to the <c>Keys</c>
        /// (or <c>Values</c>) of the original enumerable <c>_enumerableKeys</c>,<br/>
        /// so any changes made through this isolated, sorting iterator will be reflected<br/>
        /// in subsequent key-ordered enumerations of the original.
        /// </remarks>
        public IsoIterSortDictValue(IEnumerable _enumerableKeys, IDictionary _dict, IComparer _comparer)
            : base(_enumerableKeys)
        {
            // The items are the keys; they are ordered by the values each key maps to in _dict.
            // The copy is sorted, the dictionary is not changed.
            m_alItems.Sort(new DictValueComparer(_dict, _comparer));
        }
        #endregion
    }
}
