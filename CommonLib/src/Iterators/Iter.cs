/*
 * Acts as a static factory for the library's iterators. Each method builds one concrete iterator
 * over an enumerable, a text file or a number range and returns it as IDirectIterator, so callers
 * never name the concrete classes. The class is abstract with a protected constructor, so it is
 * used only through these static methods.
 */
using CommonLib.Iterators.Predicates;
using CommonLib.Iterators.Interfaces;
using System.Collections;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System;

namespace CommonLib.Iterators
{
	/// <summary>
	/// Summary description for Iterator.
	/// </summary>
	public abstract class Iter
	{
		protected Iter()
		{
		}

		public static IDirectIterator All(IEnumerable _enumerable)
		{
			return new IterAll(_enumerable);
		}

		public static IDirectIterator Filter(IEnumerable _enumerable, Predicate _predFilter)
		{
			return new IterFilter(_enumerable,_predFilter);
		}

		public static IDirectIterator Join(params IEnumerable[] _aEnumerable)
		{
			return new IterJoin(_aEnumerable);
		}

		/// <summary>
		/// The arguments pass to IterRange unchanged. IterRange clips a negative start index to
		/// zero and shortens the count by the same amount.
		/// </summary>
		public static IDirectIterator Range( IEnumerable _enumerable,int _nIndex,int _nCount)
		{
			return new IterRange(_enumerable,_nIndex,_nCount);
		}

		public static IDirectIterator LinesOf(StreamReader _streamReader)
		{
			return new IterLinesOf(_streamReader);
		}

		public static IDirectIterator LinesOf(string _sFileName)
		{
			return new IterLinesOf(_sFileName);		
		}

		public static IDirectIterator LinesOf(string _sFileName, Encoding _encoding)
		{
			return new IterLinesOf(_sFileName,_encoding);		
		}

		public static IDirectIterator While(IEnumerable _enumerable, Predicate _predWhile)
		{
			return new IterWhile(_enumerable,_predWhile);
		}

		public static IDirectIterator For( int _nTimes)
		{
			return new IterFor(_nTimes);
		}

		public static IDirectIterator For( int _nFrom, int _nTo)
		{
			return new IterFor(_nFrom,_nTo);
		}

		public static IDirectIterator For( int _nFrom, int _nTo, int _nStep)
		{
			return new IterFor(_nFrom,_nTo,_nStep);
		}
	}
}
