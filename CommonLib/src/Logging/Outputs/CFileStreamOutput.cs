/*
 * Log output that appends text to a file through a StreamWriter, either one it is given or one it
 * opens itself.
 */
using System;
using System.IO;

namespace CommonLib.Logging.Outputs
{
	/// <summary>
	/// Outputs the Text to a File with a StreamWriter.
	/// </summary>
	public class CFileStreamOutput : COutput
	{
		#region Members
		private StreamWriter m_StreamWriter = null;
		#endregion
		#region Constructors/Destructor
		/// <summary>
		/// Private, so callers must supply either a writer or a file name.
		/// </summary>
		private CFileStreamOutput()
		{
		}
		public CFileStreamOutput(StreamWriter _streamWriter)
		{
			m_StreamWriter = _streamWriter;
		}
		public CFileStreamOutput(string _sFile)
		{
			// The true flag opens the file in append mode and creates it if it does not exist.
			m_StreamWriter = new StreamWriter(_sFile, true);
		}
		#endregion
		#region Implementation COutput
		public override void Close()
		{
			m_StreamWriter.Close();
		}
		public override void Open()
		{
			return;
		}
		public override bool Write(string _sText)
		{
			try
			{
				m_StreamWriter.Write(_sText);
				// Flushing after each write puts every entry on disk at once.
				m_StreamWriter.Flush();
			}
			catch (Exception e)
			{
				System.Diagnostics.Debug.WriteLine(e.Message);
			}
			// Reports true even when writing threw; the error goes only to the debug output.
			return true;
		}
		#endregion
		#region Properties
		public override string FileName
		{
			get { return base.FileName; }
			set
			{
				m_sFileName = value;
				// The current writer is closed before the new file is opened in append mode.
				if (m_StreamWriter != null)
					m_StreamWriter.Close();
				m_StreamWriter = new StreamWriter(m_sFileName, true);
			}
		}
		#endregion
	}
}
