using System;
using System.Collections;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Set of objects (mostly Points) without duplicates. Enumerating takes a snapshot, so the
    /// set may be changed while it is enumerated.
    /// </summary>
    public class HashSet : IEnumerable
    {
        protected System.Collections.Generic.HashSet<object> m_aItem = new System.Collections.Generic.HashSet<object>();

        public HashSet()
        {
        }

        public HashSet(HashSet _hashSet)
        {
            m_aItem.UnionWith(_hashSet.m_aItem);
        }

        public int Count
        {
            get { return m_aItem.Count; }
        }

        public bool Contains(object _item)
        {
            return m_aItem.Contains(_item);
        }

        /// <summary>
        /// Adds the item unless it is already in the set.
        /// </summary>
        public void Add(object _item)
        {
            m_aItem.Add(_item);
        }

        public void Remove(object _item)
        {
            m_aItem.Remove(_item);
        }

        public IEnumerator GetEnumerator()
        {
            object[] aItem = new object[m_aItem.Count];
            m_aItem.CopyTo(aItem);
            return aItem.GetEnumerator();
        }
    }
}
