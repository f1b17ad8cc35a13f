/*
 * Decodes a Photoshop file in a fixed order. Load opens the file, and ReadHeader checks the
 * signature and fills the size, depth and colour mode fields. ReadColourModeData,
 * ReadImageResources and SkipLayerAndMaskInfo then each consume one length-prefixed section, so
 * the stream ends up at the image data. ReadImageData reads every channel into its own plane, raw
 * or PackBits-unpacked, and CreateBitmap combines the planes per pixel into ARGB through Sample.
 * Multi-byte values are read big-endian by the helpers at the end, and a short read in any section
 * becomes ERROR_FORMAT.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace LowLevelGraphics.ImageFormats
{
    /// <summary>
    /// Adobe Photoshop (PSD) decoder: reads the header, the colour mode data, the image resources
    /// and the merged (composite) image, raw or RLE (PackBits) compressed, in the colour modes
    /// bitmap, grayscale, indexed, RGB, CMYK, duotone and multichannel, 8 or 16 bits per channel.
    /// Layers are skipped. Load returns 0 when the picture was read, else a negative code.
    /// </summary>
    public class CPSD
    {
        #region Constants
        /// <summary>
        /// Load's return codes: ERROR_NONE on success, and the negative ones for a file that cannot
        /// be opened, a wrong signature, a malformed or truncated file, and a depth, colour mode or
        /// compression this decoder does not handle.
        /// </summary>
        public const int ERROR_NONE = 0;
        public const int ERROR_OPEN = -1;
        public const int ERROR_SIGNATURE = -2;
        public const int ERROR_FORMAT = -3;
        public const int ERROR_UNSUPPORTED = -4;

        /// <summary>
        /// Values of the header's colour mode field. Modes without their own case in CreateBitmap
        /// fall through to its gray branch, and ReadHeader refuses LAB.
        /// </summary>
        protected const int COLORMODE_BITMAP = 0;
        protected const int COLORMODE_GRAYSCALE = 1;
        protected const int COLORMODE_INDEXED = 2;
        protected const int COLORMODE_RGB = 3;
        protected const int COLORMODE_CMYK = 4;
        protected const int COLORMODE_MULTICHANNEL = 7;
        protected const int COLORMODE_DUOTONE = 8;
        protected const int COLORMODE_LAB = 9;

        /// <summary>
        /// Resource id whose data ReadImageResources decodes into m_DisplayInfo; other blocks are
        /// skipped.
        /// </summary>
        protected const short RESOURCE_DISPLAYINFO = 0x03EF;
        #endregion

        #region Fields
        /// <summary>
        /// Header values filled by ReadHeader; -1 in colour mode and compression means no file has
        /// been read yet.
        /// </summary>
        protected int m_nChannels = 0;
        protected int m_nHeight = 0;
        protected int m_nWidth = 0;
        protected int m_nDepth = 0;
        protected int m_nColourMode = -1;
        protected int m_nCompression = -1;
        protected ColorModeData m_ColorModeData = new ColorModeData();
        /// <summary>
        /// Reused for each resource block, so it only holds the last block read.
        /// </summary>
        protected ImageResource m_ImageResource = new ImageResource();
        protected DisplayInfo m_DisplayInfo = new DisplayInfo();
        protected Bitmap m_Bitmap = null;
        #endregion

        #region Constructor
        public CPSD()
        {
        }
        #endregion

        #region Properties
        public int Width
        {
            get { return m_nWidth; }
        }

        public int Height
        {
            get { return m_nHeight; }
        }

        public int Depth
        {
            get { return m_nDepth; }
        }

        public int ColourMode
        {
            get { return m_nColourMode; }
        }

        public int Compression
        {
            get { return m_nCompression; }
        }

        public DisplayInfo DisplayInfo
        {
            get { return m_DisplayInfo; }
        }

        /// <summary>
        /// The decoded picture (32 bpp ARGB), null until Load succeeded.
        /// </summary>
        public Bitmap Bitmap
        {
            get { return m_Bitmap; }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Reads the file and decodes the composite picture.
        /// </summary>
        public int Load(string _sFileName)
        {
            // Only an IOException from opening maps to ERROR_OPEN; other exceptions from the
            // FileStream constructor reach the caller.
            FileStream stream = null;
            try
            {
                stream = new FileStream(_sFileName, FileMode.Open, FileAccess.Read);
            }
            catch (IOException)
            {
                return ERROR_OPEN;
            }
            // Disposing the reader also closes the stream. The sections must be read in this order
            // because each one starts where the previous one ends.
            using (BinaryReader reader = new BinaryReader(stream))
            {
                try
                {
                    int nResult = ReadHeader(reader);
                    if (nResult != ERROR_NONE) return nResult;
                    ReadColourModeData(reader);
                    ReadImageResources(reader);
                    SkipLayerAndMaskInfo(reader);
                    return ReadImageData(reader);
                }
                catch (EndOfStreamException)
                {
                    // ReadExactly throws this on any short read, so a truncated file yields
                    // ERROR_FORMAT instead of a partial picture.
                    return ERROR_FORMAT;
                }
            }
        }

        /// <summary>
        /// A bitmap handle of the decoded picture (on Windows an HBITMAP, on Mono a GDI+ bitmap
        /// handle), for Image.FromHbitmap. IntPtr.Zero before a successful Load.
        /// </summary>
        public IntPtr GetHBitmap()
        {
            if (m_Bitmap == null) return IntPtr.Zero;
            // Each call creates a new GDI bitmap handle that the caller owns and has to release
            // (DeleteObject on Windows).
            return m_Bitmap.GetHbitmap();
        }
        #endregion

        #region Sections
        protected int ReadHeader(BinaryReader _reader)
        {
            // The fields below are assigned before they are validated, so after an error return
            // the properties show the rejected values.
            string sSignature = Encoding.ASCII.GetString(_reader.ReadBytes(4));
            if (sSignature != "8BPS") return ERROR_SIGNATURE;
            int nVersion = ReadUInt16(_reader);
            if (nVersion != 1) return ERROR_FORMAT;
            // Skips the six reserved bytes between the version and the channel count.
            _reader.ReadBytes(6);
            m_nChannels = ReadUInt16(_reader);
            m_nHeight = ReadInt32(_reader);
            m_nWidth = ReadInt32(_reader);
            m_nDepth = ReadUInt16(_reader);
            m_nColourMode = ReadUInt16(_reader);
            if (m_nWidth <= 0 || m_nHeight <= 0 || m_nChannels <= 0) return ERROR_FORMAT;
            if (m_nDepth != 1 && m_nDepth != 8 && m_nDepth != 16) return ERROR_UNSUPPORTED;
            if (m_nColourMode == COLORMODE_LAB) return ERROR_UNSUPPORTED;
            return ERROR_NONE;
        }

        /// <summary>
        /// For indexed pictures this holds the palette: 256 red, then 256 green, then 256 blue values.
        /// </summary>
        protected void ReadColourModeData(BinaryReader _reader)
        {
            m_ColorModeData.nLength = ReadInt32(_reader);
            // An empty section (length 0) leaves ColourData as an empty array, which CreateBitmap
            // treats as having no palette.
            m_ColorModeData.ColourData = _reader.ReadBytes(m_ColorModeData.nLength);
        }

        /// <summary>
        /// Walks the image resource blocks ("8BIM", id, Pascal name, size, data, each padded to an
        /// even length); the display info block is kept.
        /// </summary>
        protected void ReadImageResources(BinaryReader _reader)
        {
            // nEnd marks where the section ends; the final seek to it ignores leftover bytes and
            // corrects the position if a block ran past the end.
            int nLength = ReadInt32(_reader);
            long nEnd = _reader.BaseStream.Position + nLength;
            // 12 bytes is the smallest block header: 4 for the signature, 2 for the id, 2 for an
            // empty padded name and 4 for the size.
            while (_reader.BaseStream.Position + 12 <= nEnd)
            {
                m_ImageResource.Reset();
                m_ImageResource.OSType = _reader.ReadBytes(4);
                m_ImageResource.nID = (short)ReadUInt16(_reader);
                int nNameLength = _reader.ReadByte();
                m_ImageResource.Name = _reader.ReadBytes(nNameLength);
                // The length byte plus the name are padded to an even count. An empty name (1
                // byte) takes one pad byte; a 3-byte name (4 bytes in all) takes none.
                if ((nNameLength + 1) % 2 != 0) _reader.ReadByte();
                m_ImageResource.nSize = ReadInt32(_reader);
                // The data is padded to an even length as well; for example, nSize 5 makes the
                // next block start 6 bytes further on.
                long nDataEnd = _reader.BaseStream.Position + m_ImageResource.nSize + (m_ImageResource.nSize % 2);
                // The 14 bytes read are 2 for the colour space, 8 for four colour components, 2
                // for opacity, 1 for kind and 1 for padding.
                if (m_ImageResource.nID == RESOURCE_DISPLAYINFO && m_ImageResource.nSize >= 14)
                {
                    m_DisplayInfo.ColourSpace = (short)ReadUInt16(_reader);
                    for (int i = 0; i < 4; i++) m_DisplayInfo.Colour[i] = (short)ReadUInt16(_reader);
                    m_DisplayInfo.Opacity = (short)ReadUInt16(_reader);
                    m_DisplayInfo.kind = _reader.ReadByte() != 0;
                    m_DisplayInfo.padding = _reader.ReadByte();
                }
                // Seeking to nDataEnd skips unread data, including any bytes the display info
                // fields did not cover.
                _reader.BaseStream.Position = nDataEnd;
            }
            _reader.BaseStream.Position = nEnd;
        }

        protected void SkipLayerAndMaskInfo(BinaryReader _reader)
        {
            int nLength = ReadInt32(_reader);
            // Layers are not decoded; adding the section length to the position reaches the merged
            // image data.
            _reader.BaseStream.Position += nLength;
        }

        protected int ReadImageData(BinaryReader _reader)
        {
            m_nCompression = ReadUInt16(_reader);
            // A row takes (width+7)/8 bytes at 1 bit and width*depth/8 otherwise. Width 10 gives 2
            // bytes at depth 1, 10 bytes at depth 8 and 20 bytes at depth 16.
            int nBytesPerRow = m_nDepth == 1 ? (m_nWidth + 7) / 8 : m_nWidth * m_nDepth / 8;
            byte[][] aPlane = new byte[m_nChannels][];

            if (m_nCompression == 0)
            {
                // Raw data stores each channel's whole plane one after the other.
                for (int c = 0; c < m_nChannels; c++)
                    aPlane[c] = ReadExactly(_reader, nBytesPerRow * m_nHeight);
            }
            else if (m_nCompression == 1)
            {
                // RLE data begins with a 16-bit packed length for every row of every channel,
                // channel by channel. With 3 channels and 100 rows there are 300 entries, and row
                // 5 of channel 2 is entry 205.
                int[] aRowLength = new int[m_nChannels * m_nHeight];
                for (int i = 0; i < aRowLength.Length; i++) aRowLength[i] = ReadUInt16(_reader);
                for (int c = 0; c < m_nChannels; c++)
                {
                    aPlane[c] = new byte[nBytesPerRow * m_nHeight];
                    for (int y = 0; y < m_nHeight; y++)
                    {
                        // Each packed row unpacks into its own slice of the plane; a row that
                        // unpacks short leaves the rest of its slice zero.
                        byte[] aPacked = ReadExactly(_reader, aRowLength[c * m_nHeight + y]);
                        UnpackBits(aPacked, aPlane[c], y * nBytesPerRow, nBytesPerRow);
                    }
                }
            }
            else
            {
                // Compression codes other than 0 (raw) and 1 (RLE) are rejected, and no bitmap is
                // created.
                return ERROR_UNSUPPORTED;
            }

            m_Bitmap = CreateBitmap(aPlane, nBytesPerRow);
            return ERROR_NONE;
        }
        #endregion

        #region Decoding
        /// <summary>
        /// PackBits: a header n of 0..127 copies n+1 bytes, -1..-127 repeats the next byte 1-n
        /// times, -128 is skipped.
        /// </summary>
        protected static void UnpackBits(byte[] _aPacked, byte[] _aTarget, int _nOffset, int _nCount)
        {
            // Decoding stops when either the packed input or the _nCount bytes of the target slice
            // are used up, so output stays within _aTarget[_nOffset .. _nOffset+_nCount).
            int i = 0;
            int nWritten = 0;
            while (i < _aPacked.Length && nWritten < _nCount)
            {
                sbyte nHeader = (sbyte)_aPacked[i++];
                if (nHeader >= 0)
                {
                    // Example: header 2 copies the next 3 bytes literally.
                    for (int j = 0; j <= nHeader && i < _aPacked.Length && nWritten < _nCount; j++)
                        _aTarget[_nOffset + nWritten++] = _aPacked[i++];
                }
                else if (nHeader != -128 && i < _aPacked.Length)
                {
                    // Example: header -2 (0xFE) writes the following byte 1-(-2) = 3 times.
                    byte value = _aPacked[i++];
                    for (int j = 0; j < 1 - nHeader && nWritten < _nCount; j++)
                        _aTarget[_nOffset + nWritten++] = value;
                }
            }
        }

        /// <summary>
        /// 8-bit value of a channel sample (16-bit samples keep their high byte, 1-bit samples are
        /// 0 = white, 1 = black).
        /// </summary>
        protected byte Sample(byte[] _aPlane, int _nBytesPerRow, int x, int y)
        {
            if (m_nDepth == 1)
            {
                // Bits are packed most significant first: x = 10 reads bit 5 (7 - 2) of byte 1 of
                // the row.
                int nBit = (_aPlane[y * _nBytesPerRow + x / 8] >> (7 - x % 8)) & 1;
                return nBit == 1 ? (byte)0 : (byte)255;
            }
            if (m_nDepth == 16)
                return _aPlane[y * _nBytesPerRow + x * 2];
            return _aPlane[y * _nBytesPerRow + x];
        }

        protected Bitmap CreateBitmap(byte[][] _aPlane, int _nBytesPerRow)
        {
            Bitmap bitmap = new Bitmap(m_nWidth, m_nHeight, PixelFormat.Format32bppArgb);
            BitmapData bitmapData = bitmap.LockBits(new Rectangle(0, 0, m_nWidth, m_nHeight), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            // Each row is built in managed memory and copied to Scan0 + y*Stride, because the
            // stride of the locked data may differ from width*4.
            int[] aRow = new int[m_nWidth];
            byte[] aPalette = m_ColorModeData.ColourData;

            for (int y = 0; y < m_nHeight; y++)
            {
                for (int x = 0; x < m_nWidth; x++)
                {
                    int r, g, b, a = 255;
                    switch (m_nColourMode)
                    {
                        case COLORMODE_RGB:
                            r = Sample(_aPlane[0], _nBytesPerRow, x, y);
                            // With fewer than three channels, the missing components repeat red; a
                            // fourth channel is taken as alpha.
                            g = m_nChannels > 1 ? Sample(_aPlane[1], _nBytesPerRow, x, y) : r;
                            b = m_nChannels > 2 ? Sample(_aPlane[2], _nBytesPerRow, x, y) : r;
                            if (m_nChannels > 3) a = Sample(_aPlane[3], _nBytesPerRow, x, y);
                            break;
                        case COLORMODE_CMYK:
                            {
                                // PSD stores CMYK inverted: 255 means no ink.
                                int c = Sample(_aPlane[0], _nBytesPerRow, x, y);
                                int m = m_nChannels > 1 ? Sample(_aPlane[1], _nBytesPerRow, x, y) : 255;
                                int ye = m_nChannels > 2 ? Sample(_aPlane[2], _nBytesPerRow, x, y) : 255;
                                int k = m_nChannels > 3 ? Sample(_aPlane[3], _nBytesPerRow, x, y) : 255;
                                // Because 255 means no ink, multiplying by k/255 darkens: c = 255
                                // and k = 128 give r = 128, and full ink everywhere (all 0) gives
                                // black.
                                r = c * k / 255;
                                g = m * k / 255;
                                b = ye * k / 255;
                                break;
                            }
                        case COLORMODE_INDEXED:
                            {
                                int nIndex = Sample(_aPlane[0], _nBytesPerRow, x, y);
                                // The palette is three 256-byte tables, so index 5 reads red at 5,
                                // green at 261 and blue at 517. Without a full palette, the index
                                // itself becomes the gray level.
                                if (aPalette != null && aPalette.Length >= 768)
                                {
                                    r = aPalette[nIndex];
                                    g = aPalette[256 + nIndex];
                                    b = aPalette[512 + nIndex];
                                }
                                else
                                {
                                    r = g = b = nIndex;
                                }
                                break;
                            }
                        default:
                            // bitmap, grayscale, duotone, multichannel: the first channel as gray
                            r = g = b = Sample(_aPlane[0], _nBytesPerRow, x, y);
                            // A second grayscale channel is used as alpha.
                            if (m_nColourMode == COLORMODE_GRAYSCALE && m_nChannels > 1) a = Sample(_aPlane[1], _nBytesPerRow, x, y);
                            break;
                    }
                    // Packs the pixel as 0xAARRGGBB, the Format32bppArgb layout. With a = 255 the
                    // int is negative, and Marshal.Copy writes its bits unchanged.
                    aRow[x] = (a << 24) | (r << 16) | (g << 8) | b;
                }
                Marshal.Copy(aRow, 0, bitmapData.Scan0 + y * bitmapData.Stride, m_nWidth);
            }
            bitmap.UnlockBits(bitmapData);
            return bitmap;
        }
        #endregion

        #region Big-endian helpers
        protected static int ReadUInt16(BinaryReader _reader)
        {
            byte[] a = ReadExactly(_reader, 2);
            // Big-endian: the bytes 0x01 0x02 give 258.
            return (a[0] << 8) | a[1];
        }

        protected static int ReadInt32(BinaryReader _reader)
        {
            byte[] a = ReadExactly(_reader, 4);
            // A first byte of 0x80 or more gives a negative int, which ReadHeader's checks reject
            // for width and height.
            return (a[0] << 24) | (a[1] << 16) | (a[2] << 8) | a[3];
        }

        protected static byte[] ReadExactly(BinaryReader _reader, int _nCount)
        {
            byte[] a = _reader.ReadBytes(_nCount);
            // BinaryReader.ReadBytes returns fewer bytes at the end of the stream instead of
            // throwing, hence the explicit check.
            if (a.Length != _nCount) throw new EndOfStreamException();
            return a;
        }
        #endregion
    }
}
