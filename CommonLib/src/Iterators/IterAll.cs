/*
 * Wraps any IEnumerable and keeps a current and an original index alongside its enumerator. Both
 * indexes start at -1.
 */
using System.Collections;
using CommonLib.Iterators.Interfaces;
using CommonLib.Iterators.Predicates;

namespace CommonLib.Iterators
{
	internal class IterAll : IterDirectBase, IDirectIterator
	{
		public IterAll(IEnumerable enumerable)
		{
			_enumerator = enumerable.GetEnumerator();
			m_nCurrIndex	= - 1;
			m_nOrigIndex	= - 1;
			m_bAtEnd		= false;
		}

		public void Reset()
		{
			m_nCurrIndex	= - 1;
			m_nOrigIndex	= - 1;
			m_bAtEnd		= false;

			// Depends on the wrapped enumerator supporting Reset; enumerators from iterator blocks
			// throw NotSupportedException.
			_enumerator.Reset();
		}

		public bool MoveNext()
		{
			if (_enumerator.MoveNext())
			{
				m_nCurrIndex++;
				m_nOrigIndex++;
				return true;
			}
			else
			{
				// The first failing MoveNext advances the indexes once more, so they point one
				// past the last item; later calls leave them there.
				if (!m_bAtEnd)
				{
					m_nCurrIndex++;
					m_nOrigIndex++;
					m_bAtEnd = true;
				}
				return false;
			}
		}
	}
}
