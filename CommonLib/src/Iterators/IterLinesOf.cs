using System;
using System.Collections;
using CommonLib.Iterators.Interfaces;
using CommonLib.Iterators.Predicates;
using System.IO;
using System.Text;

namespace CommonLib.Iterators
{
	/// <summary>
	/// Iterates the lines of a text reader; it is its own enumerator, so only one pass can run at a
	/// time.
	/// </summary>
	internal class IterLinesOf : IDirectIterator, IDisposable
	{
		#region Members
		protected StreamReader		m_StreamReader;
		protected string			m_sCurrLine;
		protected int				m_nCurrIndex;
		protected bool				m_bAtEnd;
		protected string			m_sFileName;
		protected Encoding			m_Encoding;
		#endregion
		#region Constructors
		/// <summary>
		/// Constructs Object with a StreamReader.
		/// </summary>
		/// <param name="_streamReader">a StreamReader</param>
		public IterLinesOf(StreamReader _streamReader)
		{
			if (_streamReader == null)
			{
				throw (new ArgumentNullException("sr"));
			}

			m_StreamReader = _streamReader;
			m_sFileName = null;
			m_Encoding = null;
			Reset();
		}

		/// <summary>
		/// Creates an Object with the name of a file to read from.
		/// </summary>
		/// <param name="_sFileName">FileName</param>
		public IterLinesOf(string _sFileName)
		{
			if (_sFileName == null)
			{
				throw (new ArgumentNullException("strFileName"));
			}

			m_StreamReader = null;
			m_sFileName = _sFileName;
			m_Encoding = null;
			Reset();
		}
		public IterLinesOf(string _sFileName, Encoding _encoding)
		{
			if (_sFileName == null)
			{
				throw (new ArgumentNullException("strFileName"));
			}
			if (_encoding == null)
			{
				throw (new ArgumentNullException("enc"));
			}

			m_StreamReader = null;
			m_sFileName = _sFileName;
			m_Encoding = _encoding;
			Reset();
		}
		#endregion

		#region IDirectIterator implementation
		/// <summary>
		/// Resets the Iterator
		/// </summary>
		public void Reset ()
		{
			// Only file-based iterators rebuild the reader, which MoveNext closed at the end.
			if (m_StreamReader == null)
			{
				if (m_Encoding == null)
				{
					m_StreamReader = new StreamReader(m_sFileName);
				}
				else
				{
					m_StreamReader = new StreamReader(m_sFileName, m_Encoding);
				}
			}
			m_sCurrLine = null;
			// Rewinding the base stream requires a seekable stream.
			m_StreamReader.BaseStream.Position = 0;
			m_StreamReader.DiscardBufferedData();
			m_nCurrIndex = - 1;
			m_bAtEnd = false;
		}

		/// <summary>
		/// Moves to the next entry.
		/// </summary>
		/// <returns>True if next entry exists, otherwise false.</returns>
		public bool MoveNext ()
		{
			// ReadLine returns null at the end of input.
			m_sCurrLine = m_StreamReader.ReadLine();
			if (m_sCurrLine != null)
			{
				m_nCurrIndex++;
				return true;
			}
			else
			{
				// The index moves one past the last line only once, as in IterAll.
				if (! m_bAtEnd)
				{
					m_nCurrIndex++;
					m_bAtEnd = true;
					// Only readers opened from a file name are closed; a StreamReader passed in by
					// the caller stays open.
					if (m_sFileName != null)
					{
						m_StreamReader.Close();
						m_StreamReader = null;
					}
				}
				return false;
			}
		}
		/// <summary>
		/// Closes a reader opened from a file name, as foreach does when a loop is left early;
		/// Reset opens it again.
		/// </summary>
		public void Dispose()
		{
			if (m_sFileName != null && m_StreamReader != null)
			{
				m_StreamReader.Close();
				m_StreamReader = null;
			}
		}
		#endregion
		#region IEnumerable implementation
		public Object Current
		{
			get { return m_sCurrLine; }
		}
		public int CurrentIndex
		{
			get { return m_nCurrIndex; }
		}
		/// <summary>
		/// Lines are never filtered, so the original and current indices are always equal.
		/// </summary>
		public int OriginalIndex
		{
			get { return CurrentIndex; }
		}
		public IEnumerator GetEnumerator()
		{
			return this;
		}
		#endregion
	}
}
