using System.Diagnostics;

namespace CommonLib.Logging
{
	/// <summary>
	/// This OutputClass writes a log message into the Debug output.
	/// </summary>
	public class CDebugOutput : COutput
	{
		/// <summary>
		/// Writes a log message into the Debug output.
		/// </summary>
		/// <param name="_sText">The message.</param>
		/// <returns>Always True.</returns>
		public override bool Write(string _sText)
		{
            // Debug.Write only compiles when DEBUG is defined; release builds write nothing but
            // still return true.
            Debug.Write( _sText );
			return true;
		}
	}
}
