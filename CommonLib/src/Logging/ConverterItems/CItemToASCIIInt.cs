/*
 * Renders bytes as their decimal values, each followed by a space. For example, {7, 255} gives "7
 * 255 ", and an empty array gives an empty string.
 */
using CommonLib.Maths;
using System;

namespace CommonLib.Logging.ConverterItems
{
	public class CItemToASCIIInt : CLoggingConverterItem
	{
		#region Constructors
		public CItemToASCIIInt()
		{
		}
		public CItemToASCIIInt(string _sCaption) : base(_sCaption)
		{
		}
		#endregion
		#region Implementation CLoggingConverterItem
		public override string Convert(byte[] aByte)
		{
			string sRet = string.Empty;

			foreach (byte n in aByte)
			{
				sRet += n.ToString() + " ";
			}
			return sRet;
		}
		#endregion
	}
}
