using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace LowLevelGraphics.VideoFormats
{
	/// <summary>
	/// Reads the frames of an AVI file one after another, without avifil32: it parses the RIFF
	/// structure itself. Frames may be uncompressed (8, 24 or 32 bits per pixel) or Motion JPEG.
	/// </summary>
	public class AVI : VideoFormat
	{
		#region Protected Members
		protected FileStream m_Stream = null;
		protected List<long> m_aFrameOffset = new List<long>();
		protected List<int> m_aFrameSize = new List<int>();
		protected int m_nPosition = 0;
		protected int m_nWidth = 0;
		protected int m_nHeight = 0;
		protected int m_nBitCount = 0;
		protected string m_sCodec = string.Empty;
		protected int m_nMicroSecPerFrame = 0;
		protected Color[] m_aPalette = null;
		protected int m_nVideoStream = -1;
		#endregion

		#region Constructor
		public AVI()
		{
		}
		#endregion

		#region Properties
		/// <summary>
		/// Index of the frame GetNextFrame returns next.
		/// </summary>
		public int Position
		{
			get { return m_nPosition; }
			set { m_nPosition = value; }
		}

		public int Length
		{
			get { return m_aFrameOffset.Count; }
		}

		public int Width
		{
			get { return m_nWidth; }
		}

		public int Height
		{
			get { return m_nHeight; }
		}

		/// <summary>
		/// Frames per second, 0 when the header gives none.
		/// </summary>
		public double FrameRate
		{
			get { return m_nMicroSecPerFrame > 0 ? 1000000.0 / m_nMicroSecPerFrame : 0; }
		}

		/// <summary>
		/// Compression of the video stream: "MJPG", "DIB " for uncompressed, ...
		/// </summary>
		public string Codec
		{
			get { return m_sCodec; }
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Opens the file and lists its video frames. False when it is not an AVI file or has no
		/// video stream.
		/// </summary>
		public bool Open(string _sFileName)
		{
			Close();
			m_Stream = new FileStream(_sFileName, FileMode.Open, FileAccess.Read, FileShare.Read);
			BinaryReader reader = new BinaryReader(m_Stream);
			if (m_Stream.Length < 12 || ReadFourCC(reader) != "RIFF")
			{
				Close();
				return false;
			}
			reader.ReadUInt32();
			if (ReadFourCC(reader) != "AVI ")
			{
				Close();
				return false;
			}
			ReadChunks(reader, m_Stream.Length);
			if (m_nWidth == 0 || m_aFrameOffset.Count == 0)
			{
				Close();
				return false;
			}
			return true;
		}

		public void Close()
		{
			if (m_Stream != null)
			{
				m_Stream.Dispose();
				m_Stream = null;
			}
			m_aFrameOffset.Clear();
			m_aFrameSize.Clear();
			m_nPosition = 0;
			m_nVideoStream = -1;
		}

		/// <summary>
		/// The frame at Position (then Position moves on), or null after the last frame or when no
		/// file is open.
		/// </summary>
		public Image GetNextFrame()
		{
			if (m_Stream == null || m_nPosition >= m_aFrameOffset.Count) return null;
			byte[] aData = new byte[m_aFrameSize[m_nPosition]];
			m_Stream.Position = m_aFrameOffset[m_nPosition];
			int nRead = 0;
			while (nRead < aData.Length)
			{
				int n = m_Stream.Read(aData, nRead, aData.Length - nRead);
				if (n <= 0) break;
				nRead += n;
			}
			m_nPosition++;

			if (m_sCodec == "MJPG" || m_sCodec == "mjpg" || m_sCodec == "JPEG")
			{
				using (MemoryStream memoryStream = new MemoryStream(aData))
				{
					return new Bitmap(Image.FromStream(memoryStream));
				}
			}
			return DecodeDib(aData);
		}
		#endregion

		#region RIFF parsing
		protected static string ReadFourCC(BinaryReader _reader)
		{
			return Encoding.ASCII.GetString(_reader.ReadBytes(4));
		}

		/// <summary>
		/// Walks the chunks up to _nEnd; descends into LIST chunks. In "movi" the chunks of the
		/// first video stream ("NNdb"/"NNdc") are the frames.
		/// </summary>
		protected void ReadChunks(BinaryReader _reader, long _nEnd)
		{
			int nStream = 0;
			while (m_Stream.Position + 8 <= _nEnd)
			{
				string sId = ReadFourCC(_reader);
				uint nSize = _reader.ReadUInt32();
				long nDataStart = m_Stream.Position;
				long nNext = nDataStart + nSize + (nSize & 1);

				if (sId == "LIST" || sId == "RIFF")
				{
					string sListType = ReadFourCC(_reader);
					if (sListType == "strl")
					{
						ReadStreamList(_reader, nDataStart + nSize, nStream);
						nStream++;
					}
					else if (sListType == "movi")
					{
						ReadMovi(_reader, nDataStart + nSize);
					}
					else
					{
						ReadChunks(_reader, nDataStart + nSize);
					}
				}
				else if (sId == "avih" && nSize >= 4)
				{
					m_nMicroSecPerFrame = _reader.ReadInt32();
				}
				m_Stream.Position = nNext;
			}
		}

		protected void ReadStreamList(BinaryReader _reader, long _nEnd, int _nStream)
		{
			bool bVideo = false;
			while (m_Stream.Position + 8 <= _nEnd)
			{
				string sId = ReadFourCC(_reader);
				uint nSize = _reader.ReadUInt32();
				long nNext = m_Stream.Position + nSize + (nSize & 1);
				if (sId == "strh")
				{
					bVideo = ReadFourCC(_reader) == "vids";
					string sHandler = ReadFourCC(_reader);
					if (bVideo && m_nVideoStream < 0)
					{
						m_nVideoStream = _nStream;
						m_sCodec = sHandler;
					}
				}
				else if (sId == "strf" && bVideo && m_nVideoStream == _nStream)
				{
					// BITMAPINFOHEADER
					_reader.ReadUInt32();
					m_nWidth = _reader.ReadInt32();
					m_nHeight = _reader.ReadInt32();
					_reader.ReadUInt16();
					m_nBitCount = _reader.ReadUInt16();
					uint nCompression = _reader.ReadUInt32();
					if (nCompression == 0 || nCompression == 3)
						m_sCodec = "DIB ";
					else
						m_sCodec = Encoding.ASCII.GetString(BitConverter.GetBytes(nCompression));
					_reader.ReadBytes(12);
					uint nColorsUsed = _reader.ReadUInt32();
					_reader.ReadUInt32();
					if (m_nBitCount == 8)
					{
						int nColors = nColorsUsed == 0 ? 256 : (int)nColorsUsed;
						m_aPalette = new Color[256];
						for (int i = 0; i < nColors && m_Stream.Position + 4 <= nNext; i++)
						{
							byte[] aQuad = _reader.ReadBytes(4);
							m_aPalette[i] = Color.FromArgb(aQuad[2], aQuad[1], aQuad[0]);
						}
					}
				}
				m_Stream.Position = nNext;
			}
		}

		protected void ReadMovi(BinaryReader _reader, long _nEnd)
		{
			string sPrefix = m_nVideoStream.ToString("00");
			while (m_Stream.Position + 8 <= _nEnd)
			{
				string sId = ReadFourCC(_reader);
				uint nSize = _reader.ReadUInt32();
				long nDataStart = m_Stream.Position;
				if (sId == "LIST")
				{
					// "rec " lists group the chunks of one moment: read their content.
					ReadFourCC(_reader);
					continue;
				}
				if (sId.StartsWith(sPrefix) && (sId.EndsWith("db") || sId.EndsWith("dc")) && nSize > 0)
				{
					m_aFrameOffset.Add(nDataStart);
					m_aFrameSize.Add((int)nSize);
				}
				m_Stream.Position = nDataStart + nSize + (nSize & 1);
			}
		}
		#endregion

		#region Frame decoding
		/// <summary>
		/// Uncompressed DIB rows: bottom-up when the height is positive, each padded to 4 bytes.
		/// </summary>
		protected Bitmap DecodeDib(byte[] _aData)
		{
			int nHeight = Math.Abs(m_nHeight);
			bool bBottomUp = m_nHeight > 0;
			int nBytesPerPixel = m_nBitCount / 8;
			int nStride = (m_nWidth * m_nBitCount + 31) / 32 * 4;
			Bitmap bitmap = new Bitmap(m_nWidth, nHeight, PixelFormat.Format32bppArgb);
			BitmapData bitmapData = bitmap.LockBits(new Rectangle(0, 0, m_nWidth, nHeight), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
			int[] aRow = new int[m_nWidth];
			for (int y = 0; y < nHeight; y++)
			{
				int nRowStart = (bBottomUp ? nHeight - 1 - y : y) * nStride;
				for (int x = 0; x < m_nWidth; x++)
				{
					int i = nRowStart + x * nBytesPerPixel;
					if (i + nBytesPerPixel > _aData.Length) break;
					if (nBytesPerPixel == 1)
						aRow[x] = (m_aPalette != null ? m_aPalette[_aData[i]] : Color.FromArgb(_aData[i], _aData[i], _aData[i])).ToArgb();
					else
						aRow[x] = Color.FromArgb(_aData[i + 2], _aData[i + 1], _aData[i]).ToArgb();
				}
				Marshal.Copy(aRow, 0, bitmapData.Scan0 + y * bitmapData.Stride, m_nWidth);
			}
			bitmap.UnlockBits(bitmapData);
			return bitmap;
		}
		#endregion
	}
}
