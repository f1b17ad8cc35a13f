/*
 * Writes text to the debug listeners, adding no newline, and always reports success.
 */
using System.Diagnostics;

namespace CommonLib.Logging.Outputs
{
	public class CDebugOutput : COutput
	{
		#region Implementation COutput
		public override bool Write(string _sText)
		{
			Debug.Write(_sText);
			return true;
		}
		#endregion
	}
}
