/*
 * Feeds an IterLinesOf line reader into IsoIterAll, with one constructor per source: an open
 * reader, a file name, or a file name plus encoding.
 */
using System.IO;
using System.Text;

namespace CommonLib.Iterators
{
	internal class IsoIterLinesOf : IsoIterAll
	{
		public IsoIterLinesOf(StreamReader _streamReader)
			: base(new IterLinesOf(_streamReader))
		{
		}
		public IsoIterLinesOf(string _sFileName)
			: base(new IterLinesOf(_sFileName))
		{
		}
		public IsoIterLinesOf(string _sFileName, Encoding _encoding)
			: base(new IterLinesOf(_sFileName, _encoding))
		{
		}
	}
}
