/*
 * Log output that writes text to the console, adding no newline, and always reports success.
 */
using System;

namespace CommonLib.Logging
{
	public class CConsoleOutput : COutput
	{
		#region Implementation COutput
		public override bool Write(string _sText)
		{
			Console.Write( _sText);
			return true;
		}
		#endregion
	}
}
