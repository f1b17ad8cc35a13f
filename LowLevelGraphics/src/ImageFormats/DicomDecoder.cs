/*
 * Reads a DICOM Part 10 file as soon as DicomFileName is assigned. Read checks the preamble and
 * the DICM marker, walks the data elements one by one and passes each value to StoreValue.
 * StoreValue fills the fields for the tags it knows, and setting m_aPixelData ends the walk.
 * CreateBitmap then turns the pixel bytes into a 32 bpp Bitmap, copying 8-bit RGB directly and
 * otherwise rescaling, windowing and mapping samples to gray. DicomFileRead reports whether both
 * steps succeeded, and Width, Height and BitsAllocated expose the parsed values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace LowLevelGraphics.ImageFormats
{
    /// <summary>
    /// DICOM (Part 10 file) decoder for uncompressed pictures: implicit or explicit VR little
    /// endian, 8 or 16 bits per sample, monochrome (windowed to 8 bits) or RGB. The file is read
    /// when DicomFileName is set; Bitmap then holds the first frame.
    /// </summary>
    public class DicomDecoder
    {
        #region Constants
        /// <summary>
        /// Transfer syntax UIDs of uncompressed little-endian data; with any other syntax, Read
        /// returns false.
        /// </summary>
        protected const string TRANSFERSYNTAX_IMPLICIT_LITTLE = "1.2.840.10008.1.2";
        protected const string TRANSFERSYNTAX_EXPLICIT_LITTLE = "1.2.840.10008.1.2.1";

        /// <summary>
        /// A tag holds the group in its high 16 bits and the element in its low 16, the same way
        /// Read composes them.
        /// </summary>
        protected const uint TAG_TRANSFERSYNTAX = 0x00020010;
        protected const uint TAG_SAMPLESPERPIXEL = 0x00280002;
        protected const uint TAG_PHOTOMETRIC = 0x00280004;
        protected const uint TAG_ROWS = 0x00280010;
        protected const uint TAG_COLUMNS = 0x00280011;
        protected const uint TAG_BITSALLOCATED = 0x00280100;
        protected const uint TAG_PIXELREPRESENTATION = 0x00280103;
        protected const uint TAG_WINDOWCENTER = 0x00281050;
        protected const uint TAG_WINDOWWIDTH = 0x00281051;
        protected const uint TAG_RESCALEINTERCEPT = 0x00281052;
        protected const uint TAG_RESCALESLOPE = 0x00281053;
        protected const uint TAG_PIXELDATA = 0x7FE00010;
        #endregion

        #region Fields
        protected string m_sDicomFileName = string.Empty;
        /// <summary>
        /// Defaults for elements a file omits. Read resets only m_Bitmap and m_aPixelData, so the
        /// other fields keep values from an earlier file that the new file does not set.
        /// </summary>
        protected string m_sTransferSyntax = TRANSFERSYNTAX_IMPLICIT_LITTLE;
        protected string m_sPhotometric = "MONOCHROME2";
        protected int m_nSamplesPerPixel = 1;
        protected int m_nRows = 0;
        protected int m_nColumns = 0;
        protected int m_nBitsAllocated = 16;
        protected int m_nPixelRepresentation = 0;
        /// <summary>
        /// NaN marks a missing window, which makes CreateBitmap stretch the full value range.
        /// </summary>
        protected double m_dWindowCenter = double.NaN;
        protected double m_dWindowWidth = double.NaN;
        protected double m_dRescaleIntercept = 0;
        protected double m_dRescaleSlope = 1;
        protected byte[] m_aPixelData = null;
        protected Bitmap m_Bitmap = null;
        protected bool m_bRead = false;
        #endregion

        #region Constructor
        public DicomDecoder()
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Setting the name reads the file.
        /// </summary>
        public string DicomFileName
        {
            get { return m_sDicomFileName; }
            set
            {
                // The name is stored before reading, and exceptions from opening the file
                // propagate out of the setter.
                m_sDicomFileName = value;
                m_bRead = Read(value);
            }
        }

        /// <summary>
        /// True when the last file set was a DICOM file with pixel data this decoder can show.
        /// </summary>
        public bool DicomFileRead
        {
            get { return m_bRead; }
        }

        public int Width
        {
            get { return m_nColumns; }
        }

        public int Height
        {
            get { return m_nRows; }
        }

        public int BitsAllocated
        {
            get { return m_nBitsAllocated; }
        }

        /// <summary>
        /// The first frame as a 32 bpp picture, null when nothing was read.
        /// </summary>
        public Bitmap Bitmap
        {
            get { return m_Bitmap; }
        }
        #endregion

        #region Reading
        protected bool Read(string _sFileName)
        {
            m_Bitmap = null;
            m_aPixelData = null;
            using (BinaryReader reader = new BinaryReader(File.OpenRead(_sFileName)))
            {
                Stream stream = reader.BaseStream;
                // A Part 10 file has a 128-byte preamble followed by the 4-byte marker, so 132
                // bytes is the minimum.
                if (stream.Length < 132) return false;
                stream.Position = 128;
                if (Encoding.ASCII.GetString(reader.ReadBytes(4)) != "DICM") return false;

                // The loop ends at the pixel data or when fewer than 8 bytes (a tag plus the
                // smallest length field) remain.
                while (stream.Position + 8 <= stream.Length && m_aPixelData == null)
                {
                    // BinaryReader reads little-endian; group 0x0028 and element 0x0010 make tag
                    // 0x00280010 (rows).
                    ushort nGroup = reader.ReadUInt16();
                    ushort nElement = reader.ReadUInt16();
                    uint nTag = ((uint)nGroup << 16) | nElement;

                    // Items and delimiters of sequences: their content is read as ordinary elements.
                    if (nGroup == 0xFFFE)
                    {
                        // Only the 4-byte length is skipped, so the item's elements are parsed
                        // next as if they were top-level.
                        reader.ReadUInt32();
                        continue;
                    }

                    // The meta group (0002) is always explicit VR; the rest follows the transfer syntax.
                    bool bExplicit = nGroup == 0x0002 || m_sTransferSyntax != TRANSFERSYNTAX_IMPLICIT_LITTLE;
                    uint nLength;
                    if (bExplicit)
                    {
                        string sVR = Encoding.ASCII.GetString(reader.ReadBytes(2));
                        // These VRs have two reserved bytes and a 32-bit length; all others have a
                        // 16-bit length right after the VR.
                        if (sVR == "OB" || sVR == "OW" || sVR == "OF" || sVR == "SQ" || sVR == "UT" || sVR == "UN")
                        {
                            reader.ReadUInt16();
                            nLength = reader.ReadUInt32();
                        }
                        else
                        {
                            nLength = reader.ReadUInt16();
                        }
                    }
                    else
                    {
                        // Implicit VR has no VR field, just a 32-bit length.
                        nLength = reader.ReadUInt32();
                    }

                    // Undefined length (a sequence): go on with its content.
                    if (nLength == 0xFFFFFFFF) continue;
                    // A length that reaches past the end of the file ends the read with false.
                    if (stream.Position + nLength > stream.Length) return false;

                    // The value is consumed whole even for unknown tags, which keeps the reader
                    // aligned on the next element.
                    byte[] aValue = reader.ReadBytes((int)nLength);
                    StoreValue(nTag, aValue);
                }
            }

            // Pixel data and both dimensions are required. The transfer syntax is checked only now
            // because it is stored while the meta group is walked.
            if (m_aPixelData == null || m_nRows <= 0 || m_nColumns <= 0) return false;
            if (m_sTransferSyntax != TRANSFERSYNTAX_IMPLICIT_LITTLE && m_sTransferSyntax != TRANSFERSYNTAX_EXPLICIT_LITTLE) return false;
            m_Bitmap = CreateBitmap();
            return m_Bitmap != null;
        }

        /// <summary>
        /// Unknown tags are ignored. US values come from their first two bytes via BitConverter,
        /// which uses host byte order and so matches the little-endian file on little-endian hosts.
        /// </summary>
        protected void StoreValue(uint _nTag, byte[] _aValue)
        {
            switch (_nTag)
            {
                case TAG_TRANSFERSYNTAX: m_sTransferSyntax = GetString(_aValue); break;
                case TAG_PHOTOMETRIC: m_sPhotometric = GetString(_aValue); break;
                case TAG_SAMPLESPERPIXEL: m_nSamplesPerPixel = BitConverter.ToUInt16(_aValue, 0); break;
                case TAG_ROWS: m_nRows = BitConverter.ToUInt16(_aValue, 0); break;
                case TAG_COLUMNS: m_nColumns = BitConverter.ToUInt16(_aValue, 0); break;
                case TAG_BITSALLOCATED: m_nBitsAllocated = BitConverter.ToUInt16(_aValue, 0); break;
                case TAG_PIXELREPRESENTATION: m_nPixelRepresentation = BitConverter.ToUInt16(_aValue, 0); break;
                case TAG_WINDOWCENTER: m_dWindowCenter = GetDecimal(_aValue); break;
                case TAG_WINDOWWIDTH: m_dWindowWidth = GetDecimal(_aValue); break;
                case TAG_RESCALEINTERCEPT: m_dRescaleIntercept = GetDecimal(_aValue); break;
                case TAG_RESCALESLOPE: m_dRescaleSlope = GetDecimal(_aValue); break;
                case TAG_PIXELDATA: m_aPixelData = _aValue; break;
            }
        }

        protected static string GetString(byte[] _aValue)
        {
            // DICOM pads values to an even length with a space or NUL; both are trimmed from the
            // ends.
            return Encoding.ASCII.GetString(_aValue).Trim('\0', ' ');
        }

        /// <summary>
        /// Decimal string (DS); of a multi-valued one ("40\400") the first value.
        /// </summary>
        protected static double GetDecimal(byte[] _aValue)
        {
            string sValue = GetString(_aValue).Split('\\')[0];
            double dValue;
            // Unparsable text gives NaN; for the window values, this means no window is applied.
            return double.TryParse(sValue, NumberStyles.Float, CultureInfo.InvariantCulture, out dValue) ? dValue : double.NaN;
        }
        #endregion

        #region Picture
        protected Bitmap CreateBitmap()
        {
            int nPixelCount = m_nRows * m_nColumns;
            // 8 bits give 1 byte per sample and 16 give 2. Any other result returns null, so
            // DicomFileRead ends up false.
            int nBytesPerSample = m_nBitsAllocated / 8;
            if (nBytesPerSample != 1 && nBytesPerSample != 2) return null;
            // The data must hold at least rows*columns*samples*bytes; for example, 512x512 at 16
            // bits needs 524288 bytes.
            if (m_aPixelData.Length < nPixelCount * m_nSamplesPerPixel * nBytesPerSample) return null;

            int[] aArgb = new int[nPixelCount];
            // 8-bit RGB is taken as interleaved R,G,B triples: pixel i uses bytes 3i, 3i+1 and
            // 3i+2.
            if (m_nSamplesPerPixel == 3 && nBytesPerSample == 1)
            {
                for (int i = 0; i < nPixelCount; i++)
                    aArgb[i] = Color.FromArgb(m_aPixelData[3 * i], m_aPixelData[3 * i + 1], m_aPixelData[3 * i + 2]).ToArgb();
            }
            else
            {
                double[] aValue = new double[nPixelCount];
                double dMin = double.MaxValue, dMax = double.MinValue;
                for (int i = 0; i < nPixelCount; i++)
                {
                    double dRaw;
                    if (nBytesPerSample == 1)
                        dRaw = m_nPixelRepresentation == 1 ? (sbyte)m_aPixelData[i] : m_aPixelData[i];
                    else
                        dRaw = m_nPixelRepresentation == 1 ? (double)BitConverter.ToInt16(m_aPixelData, 2 * i) : BitConverter.ToUInt16(m_aPixelData, 2 * i);
                    // Slope and intercept map stored values to output units: raw 1024 with slope 1
                    // and intercept -1024 gives 0. Min and max are tracked for the case without a
                    // window.
                    aValue[i] = dRaw * m_dRescaleSlope + m_dRescaleIntercept;
                    dMin = Math.Min(dMin, aValue[i]);
                    dMax = Math.Max(dMax, aValue[i]);
                }

                // Without a window the whole value range is shown.
                double dLow = dMin, dHigh = dMax;
                // Example: window center 40 with width 400 shows the range -160 to 240.
                if (!double.IsNaN(m_dWindowCenter) && !double.IsNaN(m_dWindowWidth) && m_dWindowWidth > 0)
                {
                    dLow = m_dWindowCenter - m_dWindowWidth / 2;
                    dHigh = m_dWindowCenter + m_dWindowWidth / 2;
                }
                // When all values are equal, the range becomes 1 so the division below stays
                // finite and every pixel maps to gray 0.
                double dRange = dHigh > dLow ? dHigh - dLow : 1;
                // MONOCHROME1 shows low values bright, so its gray levels are inverted.
                bool bInvert = m_sPhotometric == "MONOCHROME1";
                for (int i = 0; i < nPixelCount; i++)
                {
                    // Values are clamped to 0..1 of the window and scaled. With the window above,
                    // a value of 40 gives 0.5*255 = 127.5, rounded to 128; values below -160 give
                    // 0 and values above 240 give 255.
                    int nGray = (int)Math.Round(Math.Max(0, Math.Min(1, (aValue[i] - dLow) / dRange)) * 255);
                    if (bInvert) nGray = 255 - nGray;
                    aArgb[i] = Color.FromArgb(nGray, nGray, nGray).ToArgb();
                }
            }

            Bitmap bitmap = new Bitmap(m_nColumns, m_nRows, PixelFormat.Format32bppArgb);
            BitmapData bitmapData = bitmap.LockBits(new Rectangle(0, 0, m_nColumns, m_nRows), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            // Rows are copied separately because the bitmap stride may exceed columns*4.
            for (int y = 0; y < m_nRows; y++)
                Marshal.Copy(aArgb, y * m_nColumns, bitmapData.Scan0 + y * bitmapData.Stride, m_nColumns);
            bitmap.UnlockBits(bitmapData);
            return bitmap;
        }
        #endregion
    }
}
