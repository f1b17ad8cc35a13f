/*
 * Renders each byte as a hex value through CNumberBase, each followed by a space.
 */
using CommonLib.Maths;
using System;

namespace CommonLib.Logging.ConverterItems
{
	/// <summary>
	/// Converts a byte to its hex String.
	/// </summary>
	public class CItemToHex : CLoggingConverterItem
	{
		#region Members
		private CNumberBase m_NumberBase;
		#endregion
		#region Constructors
		public CItemToHex()
		{
			m_NumberBase = null;
		}
		public CItemToHex(String _sCaption)
			: base(_sCaption)
		{
			m_NumberBase = null;
		}
		#endregion
		#region Overridden Methods
		public override String Convert(Byte[] aByte)
		{
			String sRet = String.Empty;

			foreach (Byte by in aByte)
			{
				// Assigning a byte here relies on an implicit conversion to CNumberBase. The field
				// is reused for every byte, so after the call it holds the last one.
				m_NumberBase =  by;
				sRet += m_NumberBase.ToHex() + " ";
			}
			return sRet;
		}
		#endregion
	}
}
