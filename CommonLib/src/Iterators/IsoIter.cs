/*
 * Offers static factory methods that each build one isolated iterator over a sequence and return
 * it as IIsolatedIterator. The iterator can shuffle, sort, reverse, trim, filter, join, take a
 * range, stop at a predicate, or read lines from a file or stream. Callers never see the concrete
 * iterator classes. The sorting variants sort their collected items with an IComparer.
 */
namespace CommonLib.Iterators
{
    using System;
    using System.Collections;
    using System.IO;
    using System.Text;
    using CommonLib.Iterators.Interfaces;
    using CommonLib.Iterators.Predicates;

    /// <summary>
    /// Factory methods creating isolated iterators.
    /// </summary>
    public abstract class IsoIter
    {
        #region Constructors
        /// <summary>
        /// Protected, and the class abstract, so it is reached only through its static methods or
        /// from derived classes.
        /// </summary>
        protected IsoIter()
        {
        }
        #endregion

        #region Methods
        public static IIsolatedIterator Shuffle(IEnumerable _enumerable)
        {
            return new IsoIterShuffle(_enumerable);
        }

        /// <summary>
        /// Without a comparer, Comparer.Default is used, so the elements must implement IComparable
        /// and be comparable with each other.
        /// </summary>
        public static IIsolatedIterator Sort(IEnumerable _enumerable)
        {
            return new IsoIterSort(_enumerable);
        }

        public static IIsolatedIterator Sort(IEnumerable _enumerable, IComparer _comparer)
        {
            return new IsoIterSort(_enumerable, _comparer);
        }

        /// <summary>
        /// Sorts the dictionary's Keys rather than its entries, ordering them through a
        /// DictValueComparer built from the dictionary and Comparer.Default or the given comparer.
        /// </summary>
        public static IIsolatedIterator SortDictValue(IDictionary _dict)
        {
            return new IsoIterSortDictValue(_dict);
        }

        public static IIsolatedIterator SortDictValue(IDictionary _dict, IComparer _comparer)
        {
            return new IsoIterSortDictValue(_dict, _comparer);
        }

        /// <summary>
        /// Takes the keys from _enumerableKeys instead of _dict.Keys, so the keys to sort can come
        /// from elsewhere, while _dict is still handed to the comparer that orders them.
        /// </summary>
        public static IIsolatedIterator SortDictValue(IEnumerable _enumerableKeys, IDictionary _dict)
        {
            return new IsoIterSortDictValue(_enumerableKeys, _dict);
        }

        public static IIsolatedIterator SortDictValue(IEnumerable _enumerableKeys, IDictionary _dict, IComparer _comparer)
        {
            return new IsoIterSortDictValue(_enumerableKeys, _dict, _comparer);
        }

        public static IIsolatedIterator Reverse(IEnumerable _enumerable)
        {
            return new IsoIterReverse(_enumerable);
        }

        public static IIsolatedIterator Trim(IEnumerable _enumerable, int _nTrimAtStart, int _nTrimAtEnd)
        {
            return new IsoIterTrim(_enumerable, _nTrimAtStart, _nTrimAtEnd);
        }

        public static IIsolatedIterator All(IEnumerable _enumerable)
        {
            return new IsoIterAll(_enumerable);
        }

        public static IIsolatedIterator Filter(IEnumerable _enumerable, Predicate _predFilter)
        {
            return new IsoIterFilter(_enumerable, _predFilter);
        }

        public static IIsolatedIterator Join(params IEnumerable[] _aEnumerable)
        {
            return new IsoIterJoin(_aEnumerable);
        }

        public static IIsolatedIterator LinesOf(StreamReader _streamReader)
        {
            return new IsoIterLinesOf(_streamReader);
        }

        public static IIsolatedIterator LinesOf(string _sFileName)
        {
            return new IsoIterLinesOf(_sFileName);
        }

        public static IIsolatedIterator LinesOf(string _sFileName, Encoding _encoding)
        {
            return new IsoIterLinesOf(_sFileName, _encoding);
        }

        public static IIsolatedIterator Range(IEnumerable _enumerable, int _nIndex, int _nCount)
        {
            return new IsoIterRange(_enumerable, _nIndex, _nCount);
        }

        public static IIsolatedIterator While(IEnumerable _enumerable, Predicate _predWhile)
        {
            return new IsoIterWhile(_enumerable, _predWhile);
        }
        #endregion
    }
}
