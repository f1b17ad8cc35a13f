/*
 * Holds one replaceable COutput reference, which is null until it is set. The class writes nothing
 * itself.
 */
namespace CommonLib.Logging
{
	/// <summary>
	/// Wrapper around <see cref="COutput"/> objects.
	/// </summary>
	public class CLoggingOutput
	{
		#region Members
		private COutput m_Output = null;
		#endregion
		#region Constructors
		public CLoggingOutput()
		{
		}
		#endregion
		#region Properties
		public COutput Output
		{
			get { return m_Output; }
			set	{ m_Output = value; }
		}
		#endregion
	}
}
