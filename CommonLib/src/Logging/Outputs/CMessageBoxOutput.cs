/*
 * Shows each text in a modal message box, which blocks the caller until it is dismissed, and
 * always reports success.
 */
namespace CommonLib.Logging.Outputs
{
	public class CMessageBoxOutput : COutput
	{
		#region Implementation COutput
		public override bool Write(string _sText)
		{
			System.Windows.Forms.MessageBox.Show(_sText);
			return true;
		}
		#endregion
	}
}
