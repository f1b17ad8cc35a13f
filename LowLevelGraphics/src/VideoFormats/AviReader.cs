/*
 * Holds three unmanaged AVIFile handles, for the file, a stream and a frame getter, through
 * CGraphics calls. The constructor calls AVIFileInit, and disposal runs Close and then
 * AVIFileExit, so each instance pairs one init with one exit.
 */
using System;

using LowLevelGraphics;

namespace LowLevelGraphics.VideoFormats
{
	public class AviReader
		: IDisposable
	{
		#region Protected Members
		protected int m_nFirstFrame = -1;
		protected int m_nFrameRate = -1;
		protected int m_nLength = -1;
		protected string m_sCodec = string.Empty;
		protected IntPtr m_ptrGetFrame = IntPtr.Zero;
		protected IntPtr m_ptrStream = IntPtr.Zero;
		protected IntPtr m_ptrFile = IntPtr.Zero;
		#endregion
		#region Constructor
		public AviReader()
		{
			CGraphics.AVIFileInit();
			
		}

		#endregion

		public bool Open(String _sFileName)
		{
			CGraphics.AVIFileOpen(out m_ptrFile, _sFileName, CGraphics.OpenFileMode.Read, IntPtr.Zero);
			return false;
		}
		public void Close()
		{
			// Releases the frame getter first, then the stream, then the file, and zeroes each
			// handle so a repeated Close skips it.
			lock (this)
			{
				if (m_ptrGetFrame != IntPtr.Zero)
				{
					CGraphics.AVIStreamGetFrameClose(m_ptrGetFrame);
					m_ptrGetFrame = IntPtr.Zero;
				}
				if (m_ptrStream != IntPtr.Zero)
				{
					CGraphics.AVIStreamRelease(m_ptrStream);
					m_ptrStream = IntPtr.Zero;
				}
				if (m_ptrFile != IntPtr.Zero)
				{
					CGraphics.AVIFileRelease(m_ptrFile);
					m_ptrFile = IntPtr.Zero;
				}
				

				
			}
		}
		public int FirstFrame
		{
			get { return m_nFirstFrame; }
		}
		public int Length
		{
			get { return m_nLength; }
		}
		public int FrameRate
		{
			get { return m_nFrameRate; }
		}
		public string Codec
		{
			get { return m_sCodec; }
		}
		#region IDisposable Members
		public void Dispose()
		{
			Dispose(true);
			// Suppressing the finalizer keeps Dispose(false) from running a second time, so
			// AVIFileExit is called once after an explicit Dispose.
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Runs from both Dispose and the finalizer; the release below is outside the disposing
		/// check, so it happens on either path.
		/// </summary>
		protected virtual void Dispose( bool disposing )
		{
			if( disposing )
			{
			}
			// get rid of unmanaged resources
			Close();
			CGraphics.AVIFileExit();
		}

		~AviReader()
		{
			Dispose( false );
		}
		#endregion
	}
}
