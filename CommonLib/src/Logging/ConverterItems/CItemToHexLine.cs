/*
 * Builds a hex dump. Bytes are grouped into rows of LineLength, and each row shows the hex values
 * followed by the same bytes as characters.
 */
using CommonLib.Maths;
using System;

namespace CommonLib.Logging.ConverterItems
{
	public class CItemToHexLine : CLoggingConverterItem
	{
		#region Members
		private int				m_nLineLength	= 10;
		private CNumberBase		m_NumberBase	= null;
		#endregion
		#region Constructors
		public CItemToHexLine()
		{
		}
		public CItemToHexLine(string _sCaption)
			: base(_sCaption)
		{
		}
		#endregion

		#region Properties
		public int LineLength
		{
			get
			{
				return m_nLineLength;
			}
			set
			{
				m_nLineLength = value;
			}
		}
		#endregion
		#region Implementation CLoggingConverterItem
		public override string Convert(byte[] aByte)
		{
			string
				sHex	= string.Empty,
				sText	= string.Empty,
				sRet	= string.Empty;

			// The dump begins with a newline, so the first row starts on its own line.
			sRet	+= Environment.NewLine;

			int nCount = 1;
			foreach (byte by in aByte)
			{
				m_NumberBase	= by;
				sHex			+= m_NumberBase.ToHex() + " ";
				// Convert.ToChar maps each byte to the char with the same code, so bytes below 32
				// appear as control characters in the text column.
				sText			+= System.Convert.ToChar(by);

				// nCount is 1-based, so with LineLength 10 a row is emitted after bytes 10, 20 and
				// so on. A LineLength of 0 throws DivideByZeroException.
				if ((nCount % m_nLineLength) == 0)
				{
					AssembleLine(ref sHex, ref sText, ref sRet);
				}
				++nCount;
			}
			// Emits whatever bytes remain for a partial last row.
			AssembleLine(ref sHex, ref sText, ref sRet);
			return sRet;
		}
		#region Helper
		/// <summary>
		/// Assembles all independet strings into one.
		/// </summary>
		private static void AssembleLine(ref string sTemp, ref string sTextTemp, ref string sTempLines)
		{
			sTempLines		+= (sTemp + " " + sTextTemp + System.Environment.NewLine);
			// Clears both accumulators so the next row starts empty.
			sTemp			= string.Empty;
			sTextTemp		= string.Empty;
		}
		#endregion
		#endregion
	}
}
