/*
 * Copies any enumerable into a list and walks it by index, serving as its own enumerator. When it
 * is built from another instance, it shares that instance's list instead of copying it, so each
 * keeps its own position over the same items. Reset sets the index to -1. MoveNext advances it and
 * holds it at Count once the end is passed.
 */
using System;
using System.Collections;
using CommonLib.Iterators.Interfaces;

namespace CommonLib.Iterators
{
	internal class IsoIterAll : IIsolatedIterator
	{
		#region protected members
		protected ArrayList m_alItems;
		protected int m_nCurrIndex;
		#endregion

		#region c-tor + d-tor
		public IsoIterAll(IEnumerable _enumerable)
		{
			IsoIterAll iiaItems = _enumerable as IsoIterAll;
			if (iiaItems != null) 
			{				
				// shares the item list of the other isolated iterator
				m_alItems = iiaItems.m_alItems;
			}
			else
			{
				m_alItems = new ArrayList();
				foreach (object o in _enumerable)
				{
					m_alItems.Add(o);
				}
			}

			Reset();
		}
		protected IsoIterAll()	{ }
		#endregion

		#region IIterator implementation
        #region IIterator Members

		public void Reset()
		{
			m_nCurrIndex = -1;
		}
		public bool MoveNext()
		{
			if ((++m_nCurrIndex) < m_alItems.Count)
				return true;
			else
			{
				// Holding the index at Count stops repeated calls past the end from growing it;
				// Current then throws because Count is out of range.
				m_nCurrIndex = m_alItems.Count;
				return false;
			}
		}
		public object Current
		{
			get { return m_alItems[m_nCurrIndex]; }
		}

        public int CurrentIndex
        {
            get { return m_nCurrIndex; }
        }

        #endregion

        #region IEnumerable Members

		/// <summary>
		/// Returns this same instance, so a foreach continues from the current position rather than
		/// starting over.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return this;
		}

        #endregion		
		#endregion
	}
}
