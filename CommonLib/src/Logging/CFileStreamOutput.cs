using System;
using System.IO;
using System.Diagnostics;

namespace CommonLib.Logging
{
	/// <summary>
	/// This Outputclass uses the Systems.IO library to write into a File with an StreamWriter.
	/// </summary>
	public class CFileStreamOutput : COutput
	{
		/// <summary>
		/// The StreamWriter this OutputClass writes into.
		/// </summary>
		private StreamWriter m_StreamWriter;

		/// <summary>
		/// This Output class creates an empty StreamWriter. CAN'T BE USED.
		/// </summary>
		private CFileStreamOutput()
		{
			m_StreamWriter = null;
		}

		/// <summary>
		/// Creates a new CFileStreamOutput based on an User-given StreamWriter.
		/// </summary>
		/// <param name="_streamWriter">The StreamWriter to use for the OutputClass.</param>
		public CFileStreamOutput( StreamWriter _streamWriter )
		{
			m_StreamWriter = null;
			m_StreamWriter = _streamWriter;
		}

		/// <summary>
		/// Creates a new CFileStreamOutput based on the User-given filename and the default StreamWriter.
		/// </summary>
		/// <param name="_sFile">The filename to use in the StreamWriter.</param>
		public CFileStreamOutput( string _sFile ) 
		{
			m_StreamWriter = null;
			m_StreamWriter = new StreamWriter( _sFile, true );
		}

		/// <summary>
		/// Closes the StreamWriter and therefore closes the file.
		/// </summary>
		public override void Close()
		{
			m_StreamWriter.Close();
		}

		public override void Open()
		{
		}

		/// <summary>
		/// This method writes the text into the StreamWriter and also calls Flush.
		/// </summary>
		/// <param name="_sText">The message to write.</param>
		/// <returns>Always True.</returns>
		public override bool Write( string _sText )
		{
#if !DEBUG_SUPRESSTRY
			try
			{
#endif
                m_StreamWriter.Write( _sText );
				m_StreamWriter.Flush();
#if !DEBUG_SUPRESSTRY
			}
			catch( Exception e )
			{
				Debug.WriteLine( e.Message );
			}
#endif
			return true;
		}

		public override string FileName
		{
			get
			{
				return base.FileName;
			}
			set
			{
				m_sFileName = value;
				if( m_StreamWriter != null )
					m_StreamWriter.Close();
				m_StreamWriter = new StreamWriter(m_sFileName, true);
			}
		}	

	}

}
