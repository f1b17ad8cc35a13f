/*
 * Iterates the slice of an enumerable that starts at a zero-based index and spans a count of
 * elements, reading past the earlier elements as it goes.
 */
using CommonLib.Iterators.Predicates;
using CommonLib.Iterators.Interfaces;
using System.Collections;
using System.Windows.Forms;

namespace CommonLib.Iterators
{
	/// <summary>
	/// Summary description for IterRange.
	/// </summary>
	internal class IterRange : IterDirectBase, IDirectIterator   
	{
		protected int m_nIndex = 0;
		protected int m_nCount = 0;
	
		public IterRange(IEnumerable _enumerable, int _nIndex, int _nCount)
		{
			// A negative start shifts the window: index -2 with count 5 becomes index 0 with count
			// 3.
			if ( _nIndex < 0 ){
				_nCount = _nCount + _nIndex;
				_nIndex = 0;
			}

			m_nIndex = _nIndex;
			m_nCount = _nCount;
			_enumerator = _enumerable.GetEnumerator();
			m_nCurrIndex = -1;
			m_nOrigIndex = -1;
			m_bAtEnd = false;
		}

		#region ICollection Members

		public void Reset()
		{
			m_nCurrIndex = -1;
			m_nOrigIndex = -1;
			m_bAtEnd = false;
			_enumerator.Reset();
		}

		public bool MoveNext()
		{
			while (_enumerator.MoveNext())
			{
				// m_nOrigIndex counts the items read from the source, while m_nCurrIndex is the
				// position within the range.
				if( (++m_nOrigIndex) < m_nIndex  )
					continue;	// skip the ones we need to skip to move to begining
				
				if ( m_nOrigIndex < m_nIndex + m_nCount)
				{
					m_nCurrIndex = m_nOrigIndex - m_nIndex;
					return true;
				}
			}

			// Items past the range are still read to the end of the source before false is
			// returned. On the first pass past the end, both indexes move one beyond the range,
			// and later calls leave them as they are.
			if ( !m_bAtEnd )
			{
				m_nCurrIndex++;
				m_nOrigIndex = m_nCurrIndex + m_nIndex;
				m_bAtEnd = true;
			}
			return false; //pass the end
		}
		#endregion
	}
}
