using System;
using System.Collections.Generic;
using System.Collections;

namespace CommonLib.ExtendedBaseTypes.Generics
{
    /// <summary>
    /// CCustomList Implements a strong-typed list of <see cref="T">elements</see>
    /// </summary>
    [System.Serializable]
    public class CCustomList<T> : CollectionBase, System.ICloneable
    {
        public delegate void ItemAddEventHandler(
            System.Object sender,
            ItemEventArgs e);

        public delegate void ItemAddedEventHandler(
            System.Object sender,
            ItemEventArgs e);

        public delegate void ItemInsertEventHandler(
            System.Object sender,
            NewItemEventArgs e);

        public delegate void ItemInsertedEventHandler(
            System.Object sender,
            ItemEventArgs e);

        public delegate void ItemSetCompleteEventHandler(
            System.Object sender,
            ItemEventArgs e);

        public delegate void ItemSetEventHandler(
            System.Object sender,
            ItemEventArgs e);

        public delegate void ItemValidateEventHandler(
            System.Object sender,
            ItemEventArgs e);

        public delegate void ItemsClearCompleteEventHandler(
            System.Object sender,
            ItemEventArgs e);

        public CCustomList()
            : base()
        {
            ;
        }

        // *********************************************************************

        public virtual void Add(T _tItem)
        {
            base.List.Add(_tItem);
        }

        public virtual void Remove(T _item)
        {
            List.Remove(_item);
        }

        /// <summary>
        /// This returns default(T) when nothing matches, which cannot be told apart from a matching
        /// null or default element.
        /// </summary>
        public virtual T Find(System.Predicate<T> _predicateMatch)
        {
            foreach (T item in List)
            {
                if (_predicateMatch(item)) return item;
            }

            return default(T);
        }


        public virtual System.Collections.Generic.List<T> GetRange(System.Int32 _nIndex, System.Int32 _nCount)
        {

            System.Collections.Generic.List<T> list = new System.Collections.Generic.List<T>();

            // The range is clipped at Count, so counts past the end return fewer items. A negative
            // index throws from the indexer.
            for (int i = _nIndex; i < base.Count && i < _nIndex + _nCount; i++)
            {
                list.Add(this[i]);
            }

            return list;
        }

        /// <summary>
        /// Each item goes through Add, so every element raises the validate and insert events. A
        /// null array throws.
        /// </summary>
        public virtual void AddRange(T[] aItem)
        {
            for (int i = 0; i < aItem.Length; i++)
            {
                Add(aItem[i]);
            }
        }

        public System.Int32 IndexOf(T _tT)
        {
            return List.IndexOf(_tT);
        }


        /// <summary>
        /// Return the element within the list at the specific index
        /// </summary>
        /// <param name="_nIndex">The item in the list to return</param>
        /// <returns>The item at <paramref name="_nIndex"/></returns>
        /// <remarks>
        /// CCustomList containt CollectionBase&lt;T&gt; automatism that provides 
        /// strongly typed method <see cref="Item(System.Int32)"/>  returning 
        /// value for us without any must for casting back side. Neverless this 
        /// don't has a shortcut like array items specified by <see cref="array"/>[value]. 
        /// This is the place where we can shorter in no brackets access to the 
        /// underlying type
        /// </remarks>
        public virtual T this[System.Int32 _nIndex]
        {
            get
            {
                // The indexer is read-only; items can be replaced only through List.
                return (T)List[_nIndex];
            }
        }

        public System.Object[] ToArray()
        {
            return InnerList.ToArray();
        }

        public event ItemInsertedEventHandler m_ItemInsertedventHandler;
        protected override void OnInsertComplete(int _nIndex, object _oValue)
        {
            base.OnInsertComplete(_nIndex, _oValue);

            // This runs after the element is stored, so handlers see the final index and value.
            if (m_ItemInsertedventHandler != null)
            {
                m_ItemInsertedventHandler(this, new ItemEventArgs(_nIndex, _oValue));
            }
        }

        /// <summary>
        /// This re-exposes the protected CollectionBase.List publicly. Changes made through it
        /// still raise all the On* hooks.
        /// </summary>
        public new System.Collections.IList List
        {
            get
            {
                return base.List;
            }
        }


        protected override void OnClear()
        {
            base.OnClear();
        }

        /// <summary>
        /// Determines whether an element is in a CCustomList&lt;T&gt;
        /// </summary>
        public new Boolean Contains(System.Object _oValue)
        {
            return List.Contains(_oValue);
        }

        public event ItemsClearCompleteEventHandler m_ItemClearCompleteEventHandler;
        /// <summary>
        /// NOTE:
        /// Perform additional processing when the contents of a collection have been cleared.
        /// </summary>
        protected override void OnClearComplete()
        {
            base.OnClearComplete();

            if (m_ItemClearCompleteEventHandler != null)
            {
                // Clear-complete handlers receive null instead of event arguments.
                m_ItemClearCompleteEventHandler(this, null);
            }
        }

        /// <summary>
        ///  Perform additional custom processes before inserting a new element into the CollectionBase instance.
        /// </summary>
        protected override void OnInsert(
            Int32 index,
            Object value)
        {
            // This runs before the element is stored. An exception thrown by a handler aborts the
            // insert.
            base.OnInsert(index, value);

            if (this.m_ItemInsertEventHandler != null)
            {
                this.m_ItemInsertEventHandler(this, new NewItemEventArgs(index, value));
            }
        }

        /// <summary>
        /// Perform additional custom processes before removing an element from the CollectionBase instance.
        /// </summary>
        protected override void OnRemove(Int32 index, Object value)
        {
            base.OnRemove(index, value);
        }

        protected override void OnRemoveComplete(Int32 index, Object value)
        {
            base.OnRemoveComplete(index, value);
        }

        public event ItemSetEventHandler m_ItemSetEventHandler;
        protected override void OnSet(Int32 index, Object oldValue, Object newValue)
        {
            base.OnSet(index, oldValue, newValue);

            if (m_ItemSetEventHandler != null)
            {
                // Only the index is passed; the old and new values are not forwarded to handlers.
                m_ItemSetEventHandler(this, new ItemEventArgs(index));
            }
        }

        public event ItemSetCompleteEventHandler m_ItemSetCompleteEventHandler;
        protected override void OnSetComplete(Int32 index, Object oldValue, Object newValue)
        {
            base.OnSetComplete(index, oldValue, newValue);

            if (m_ItemSetCompleteEventHandler != null)
            {
                m_ItemSetCompleteEventHandler(this, new ItemEventArgs(index));
            }
        }

        public event ItemValidateEventHandler m_ItemValidateEventHandler;
        protected override void OnValidate(Object value)
        {
            // The base validation rejects null, so null elements throw before any handler runs.
            // This hook runs for every add, insert, set and remove.
            base.OnValidate(value);

            if (m_ItemValidateEventHandler != null)
            {
                m_ItemValidateEventHandler(this, new ItemEventArgs(value));
            }

        }

        public Object Clone()
        {
            CCustomList<T> result = new CCustomList<T>();

            foreach (T oElement in this)
            {
            }

            throw new Exception("Don't use this yet!");
        }



        public event ItemInsertEventHandler m_ItemInsertEventHandler;
    }
}
