/*
 * Raises a failing debug assertion carrying the text, then returns whatever the base COutput.Write
 * reports.
 */
using System.Diagnostics;

namespace CommonLib.Logging.Outputs
{
	public class CAssertOutput : COutput
	{
		#region Implementation COutput
		public override bool Write(string _sText)
		{
			// Debug.Assert calls are compiled out unless DEBUG is defined.
			Debug.Assert(false, _sText);
			return base.Write (_sText);
		}
		#endregion
	}
}
