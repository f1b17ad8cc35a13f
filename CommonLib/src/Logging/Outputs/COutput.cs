namespace CommonLib.Logging.Outputs
{
	/// <summary>
	/// Abstract Output class. All other OutputClasses inherit from it.
	/// </summary>
	public abstract class COutput 
	{
		/// <summary>
		/// If this output is active for write.
		/// </summary>
		private bool m_bIsActive = true;

		/// <summary>
		/// If this output is open or not.
		/// </summary>
		protected bool m_bIsOpen = false;

		/// <summary>
		/// The filename the ouput writes (if any).
		/// </summary>
		protected string m_sFileName = "";

		/// <summary>
		/// The name of the output.
		/// </summary>
		private string m_sName = "";

		/// <summary>
		/// Closes this output.
		/// </summary>
		public virtual void Close() {}

		/// <summary>
		/// Opens this output.
		/// </summary>
		public virtual void Open() {}

		/// <summary>
		/// Writes a text in this output.
		/// </summary>
		/// <param name="_sText">The text to write.</param>
		/// <returns>True if everything was fine, false otherwise.</returns>
		public virtual bool Write(string _sText) { return false; }

		/// <summary>
		/// Get/Sets the FileName of this output (if any).
		/// </summary>
		public virtual string FileName 
		{
			// FileName only stores the name and opens nothing; outputs that need a new file when
			// the name changes override this property.
			get { return m_sFileName; }
			set { m_sFileName = value; }
		}

		/// <summary>
		/// Get/Sets if this Output is active or not.
		/// </summary>
		public bool IsActive 
		{
			// IsActive is only stored here, and Write does not check it, so callers decide whether
			// an inactive output is skipped.
			get { return m_bIsActive; }
			set { m_bIsActive = value; }
		}

		/// <summary>
		/// Get/Sets open status of Output.
		/// </summary>
		public virtual bool IsOpen 
		{
			// Read-only; derived outputs change the open state through the protected m_bIsOpen
			// field.
			get { return m_bIsOpen; }
		}

		/// <summary>
		/// Get/Sets the name of the Output.
		/// </summary>
		public string Name 
		{
			get { return m_sName; }
			set { m_sName = value; }
		}
	}
}
