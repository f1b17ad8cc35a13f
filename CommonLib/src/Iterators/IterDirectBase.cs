using System.Collections;
using CommonLib.Iterators.Interfaces;

namespace CommonLib.Iterators
{
	/// <summary>
	/// Providing a common base for the direct iterator implementations
	/// internally the other iterators are reusing the direct iterator
	/// </summary>
	internal abstract class IterDirectBase
	{
		/// <summary>
		/// The universal Collection Iterator (IEnumerator)
		/// </summary>
		protected IEnumerator _enumerator;

		/// <summary>
		/// Current iterator item referenced by its index
		/// </summary>
		protected int m_nCurrIndex;
		/// <summary>
		/// Current iterator item's original index
		/// </summary>
		protected int m_nOrigIndex;
		/// <summary>
		/// Are we at the end of the iterator
		/// </summary>
		protected bool m_bAtEnd;

		#region IIteratorDirect Member

		/// <summary>
		/// Gets the current iterator value
		/// </summary>
		public object Current
		{
			get { return this._enumerator.Current; }
		}

		/// <summary>
		/// Gets the index of the current iterator
		/// </summary>
		public int CurrentIndex
		{
			get { return this.m_nCurrIndex; }
		}

		/// <summary>
		/// Gets the original index of the current iterator
		/// </summary>
		public int OriginalIndex
		{
			get 
			{
                if(this._enumerator is IDirectIterator)
					return ((IDirectIterator)this._enumerator).OriginalIndex;
				else
					return this.m_nOrigIndex;
			}
		}

		/// <summary>
		/// Gets the IEnumerator of this iterator
		/// </summary>
		/// <returns>IEnumerator of this iterator</returns>
		public IEnumerator GetEnumerator() { return this as IEnumerator; }		
		#endregion
        
	}
}
