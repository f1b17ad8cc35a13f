using System.Windows.Forms;

namespace CommonLib.Logging
{
	/// <summary>
	/// This OutputClass uses a MessageBox to write a log message.
	/// </summary>
	public class CMessageBoxOutput : COutput
	{
		/// <summary>
		/// Writes a log message in a MessageBox
		/// </summary>
		/// <param name="_sText">The message to write.</param>
		/// <returns>Always True.</returns>
		public override bool Write(string _sText)
		{
			// MessageBox.Show is modal and blocks the calling thread until the user dismisses it.
			MessageBox.Show(_sText);
			return true;
		}
	}
}
