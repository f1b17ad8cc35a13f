/*
 * Builds small files in the temp folder (PSD, AVI, SVG, TIFF, text, DICOM) or pictures in memory,
 * reads them with the LowLevelGraphics readers, and checks sizes and exact pixels. The byte
 * helpers (BigEndian, Chunk, Concat, Ints) build the binary formats field by field, and WritePsd
 * and WriteAvi use them to produce known files. Other tests cover the 2D FFT, connected
 * components, convex hull, blob and object extraction, cropping and segmentation on pictures drawn
 * with GDI+. Two tests show a real form and capture the screen, so they need an interactive
 * desktop.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ConnectedComponents;
using FourierTools.DSP;
using LowLevelGraphics;
using LowLevelGraphics.Analysis;
using LowLevelGraphics.Extractors;
using LowLevelGraphics.ImageFormats;
using LowLevelGraphics.VideoFormats;
using Xunit;

namespace Tests
{
    /// <summary>
    /// LowLevelGraphics image formats, Fourier, connected components, screen capture and video.
    /// </summary>
    public class LowLevelGraphicsFormatsTests
    {
        /// <summary>
        /// A new GUID in each name keeps tests from sharing files; the files are not deleted
        /// afterwards.
        /// </summary>
        private static string TempFile(string _sExtension)
        {
            return Path.Combine(Path.GetTempPath(), "fmt007-" + Guid.NewGuid().ToString("N") + _sExtension);
        }

        /// <summary>
        /// Writes the lowest _nBytes bytes of the value, most significant first; BigEndian(4, 2)
        /// gives { 0, 4 }.
        /// </summary>
        private static byte[] BigEndian(int _nValue, int _nBytes)
        {
            byte[] a = new byte[_nBytes];
            for (int i = 0; i < _nBytes; i++) a[i] = (byte)(_nValue >> (8 * (_nBytes - 1 - i)));
            return a;
        }

        /// <summary>
        /// A 4x2 RGB PSD, RLE compressed: left half red, right half blue.
        /// </summary>
        private static string WritePsd()
        {
            MemoryStream m = new MemoryStream();
            Action<byte[]> w = a => m.Write(a, 0, a.Length);
            // Signature, version 1 and six reserved zero bytes start the PSD header.
            w(Encoding.ASCII.GetBytes("8BPS")); w(BigEndian(1, 2)); w(new byte[6]);
            // 3 channels, height 2, width 4, 8 bits per channel, and colour mode 3 (RGB).
            w(BigEndian(3, 2)); w(BigEndian(2, 4)); w(BigEndian(4, 4)); w(BigEndian(8, 2)); w(BigEndian(3, 2));
            w(BigEndian(0, 4)); w(BigEndian(0, 4)); w(BigEndian(0, 4));
            // After three empty sections (colour mode data, image resources, layers and masks),
            // compression 1 selects RLE.
            w(BigEndian(1, 2));
            // each row: two runs of 2 bytes (header -1 = repeat twice)
            byte[][] aRow = { new byte[] { 0xFF, 255, 0xFF, 0 }, new byte[] { 0xFF, 0, 0xFF, 0 }, new byte[] { 0xFF, 0, 0xFF, 255 } };
            // One byte count per row of each channel: 3 channels times 2 rows gives 6 counts, each
            // 4 bytes long.
            for (int i = 0; i < 6; i++) w(BigEndian(4, 2));
            // Header 0xFF is -1, which repeats the next byte 1 - (-1) = 2 times, so red rows
            // decode to 255 255 0 0, green to zeros, and blue to 0 0 255 255.
            for (int c = 0; c < 3; c++) { w(aRow[c]); w(aRow[c]); }
            string sFile = TempFile(".psd");
            File.WriteAllBytes(sFile, m.ToArray());
            return sFile;
        }

        /// <summary>
        /// RIFF chunk: a four-letter id, a little-endian size, then the data; the size field is
        /// left at zero until the total length is known.
        /// </summary>
        private static byte[] Chunk(string _sId, params byte[][] _aData)
        {
            MemoryStream m = new MemoryStream();
            m.Write(Encoding.ASCII.GetBytes(_sId), 0, 4);
            m.Write(new byte[4], 0, 4);
            foreach (byte[] a in _aData) m.Write(a, 0, a.Length);
            byte[] aChunk = m.ToArray();
            // The size counts only the data, so the 8 bytes of id and size are subtracted.
            BitConverter.GetBytes(aChunk.Length - 8).CopyTo(aChunk, 4);
            // RIFF chunks must start on even offsets, so an odd chunk gets one zero byte of
            // padding that is not in its size.
            return aChunk.Length % 2 == 1 ? Concat(aChunk, new byte[1]) : aChunk;
        }

        private static byte[] Concat(byte[] _a, byte[] _b)
        {
            byte[] a = new byte[_a.Length + _b.Length];
            _a.CopyTo(a, 0);
            _b.CopyTo(a, _a.Length);
            return a;
        }

        /// <summary>
        /// Each int becomes 4 little-endian bytes, in the order given.
        /// </summary>
        private static byte[] Ints(params int[] _aValue)
        {
            MemoryStream m = new MemoryStream();
            foreach (int n in _aValue) m.Write(BitConverter.GetBytes(n), 0, 4);
            return m.ToArray();
        }

        /// <summary>
        /// An uncompressed 24-bit AVI of 2x2 frames; frame k is filled with blue = k * 100.
        /// </summary>
        private static string WriteAvi(int _nFrames)
        {
            List<byte[]> aMovi = new List<byte[]> { Encoding.ASCII.GetBytes("movi") };
            for (int k = 0; k < _nFrames; k++)
            {
                byte[] aFrame = new byte[16];
                // A 2x2 24-bit row takes 6 bytes and is padded to 8, so pixel (x, y) starts at y *
                // 8 + x * 3; its first byte is blue.
                for (int y = 0; y < 2; y++) for (int x = 0; x < 2; x++) aFrame[y * 8 + x * 3] = (byte)(k * 100);
                aMovi.Add(Chunk("00db", aFrame));
            }
            byte[] aStrh = new byte[56];
            Encoding.ASCII.GetBytes("vidsDIB ").CopyTo(aStrh, 0);
            // BITMAPINFOHEADER: size 40, width 2, height 2, then planes 1 and bit count 24 packed
            // as two 16-bit halves of one int.
            byte[] aStrf = Ints(40, 2, 2, 1 | (24 << 16), 0, 0, 0, 0, 0, 0);
            // The main header follows the AVI layout, with the frame count as its fifth value and
            // 2x2 as width and height.
            byte[] aHdrl = Chunk("LIST", Encoding.ASCII.GetBytes("hdrl"), Chunk("avih", Ints(40000, 0, 0, 0, _nFrames, 0, 1, 0, 2, 2, 0, 0, 0, 0)),
                Chunk("LIST", Encoding.ASCII.GetBytes("strl"), Chunk("strh", aStrh), Chunk("strf", aStrf)));
            string sFile = TempFile(".avi");
            // The RIFF file holds the header list and then the movi list with one 00db chunk per
            // frame.
            File.WriteAllBytes(sFile, Chunk("RIFF", Encoding.ASCII.GetBytes("AVI "), aHdrl, Chunk("LIST", aMovi.ToArray())));
            return sFile;
        }

        [Fact]
        public void CPSD_DecodesRlePsdToBitmapHandle()
        {
            CPSD psd = new CPSD();
            // Load returns 0 on success; a negative value means failure, as the signature test
            // checks.
            Assert.Equal(0, psd.Load(WritePsd()));
            Bitmap bitmap = Image.FromHbitmap(psd.GetHBitmap());
            Assert.Equal(new Size(4, 2), bitmap.Size);
            // Column 1 lies in the red left half and column 2 in the blue right half of each row.
            Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(1, 1).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), bitmap.GetPixel(2, 0).ToArgb());
        }

        [Fact]
        public void CPSD_RejectsFileWithoutSignature()
        {
            string sFile = TempFile(".psd");
            File.WriteAllBytes(sFile, new byte[40]);
            // Forty zero bytes lack the signature, so Load must return a negative value.
            Assert.True(new CPSD().Load(sFile) < 0);
        }

        [Fact]
        public void FFT2_ForwardThenBackwardGivesDataBack()
        {
            ComplexF[] aData = new ComplexF[8 * 4];
            for (int i = 0; i < aData.Length; i++) aData[i].Re = (i * 37 % 11) / 11f;
            ComplexF[] aOriginal = (ComplexF[])aData.Clone();
            float fSum = 0;
            foreach (ComplexF c in aOriginal) fSum += c.Re;

            Fourier.FFT2(aData, 8, 4, FourierDirection.Forward);
            // The forward transform's first coefficient is the sum of all inputs.
            Assert.Equal(fSum, aData[0].Re, 3);
            Fourier.FFT2(aData, 8, 4, FourierDirection.Backward);

            for (int i = 0; i < aData.Length; i++)
            {
                // The backward transform does not scale, so each value comes back multiplied by
                // the element count, 8 * 4 = 32.
                Assert.Equal(aOriginal[i].Re, aData[i].Re / aData.Length, 4);
                Assert.Equal(0, aData[i].Im / aData.Length, 4);
            }
        }

        [Fact]
        public void FindConnectedComponents_FindsKnownBlobs()
        {
            // two black blobs on white; they touch only at a corner, so they stay apart
            Field field = new Field(1.0, 6);
            foreach (Point pt in new[] { new Point(0, 0), new Point(1, 0), new Point(1, 1), new Point(2, 2), new Point(3, 2), new Point(3, 3) })
                field[pt.X, pt.Y] = Color.Black;

            ConnectedComponentSet components = Algorithm.FindConnectedComponents(field);

            List<int> aBlackSizes = new List<int>();
            foreach (ConnectedComponent component in components)
            {
                int nPixels = 0;
                bool bBlack = false;
                // Span ends are inclusive, so a span covers EndX - StartX + 1 pixels.
                foreach (Span span in component.Spans) { nPixels += span.EndX - span.StartX + 1; bBlack = span.Color == Color.Black; }
                if (bBlack) aBlackSizes.Add(nPixels);
            }
            Assert.Equal(new List<int> { 3, 3 }, aBlackSizes);
            // The two black blobs plus the white rest make three components.
            Assert.Equal(3, components.Count);
        }

        [Fact]
        public void ConvexHull_KeepsOnlyCornerPoints()
        {
            // (2, 1) and (1, 2) lie inside the square formed by the four corners.
            image.Point[] aPoint = { new image.Point(0, 0), new image.Point(4, 0), new image.Point(2, 1), new image.Point(4, 4), new image.Point(0, 4), new image.Point(1, 2) };
            image.Point[] aHull = image.Convexhull.ConvexHull(aPoint);
            // Only the corners (0,0), (4,0), (4,4) and (0,4) should remain.
            Assert.Equal(4, aHull.Length);
            Assert.DoesNotContain(aHull, p => p.X == 2 && p.Y == 1);
        }

        [Fact]
        public void AVI_ReadsFramesInOrder()
        {
            AVI avi = new AVI();
            Assert.True(avi.Open(WriteAvi(3)));
            for (int k = 0; k < 3; k++)
            {
                Bitmap frame = (Bitmap)avi.GetNextFrame();
                Assert.Equal(new Size(2, 2), frame.Size);
                // Frame k was written with blue k * 100, and Position counts the frames read so
                // far.
                Assert.Equal(k * 100, frame.GetPixel(1, 1).B);
                Assert.Equal(k + 1, avi.Position);
            }
            // After the last frame, GetNextFrame returns null.
            Assert.Null(avi.GetNextFrame());
            avi.Close();
        }

        [Fact]
        public void GetDesktop_CapturesTheXScreen()
        {
            Size screen = Screen.PrimaryScreen.Bounds.Size;
            Form form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(screen.Width - 240, screen.Height - 180), Size = new Size(200, 150), BackColor = Color.Lime, FormBorderStyle = FormBorderStyle.None };
            form.Show();
            form.BringToFront();
            // Pumps messages for about half a second so the form is painted before the capture.
            for (int i = 0; i < 10; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }

            Bitmap desktop = Core.GetDesktop();
            Cursor.Position = new Point(screen.Width - 100, screen.Height - 100);
            Color underCursor = Core.GetPixelColorFromScreen();
            form.Close();

            Assert.Equal(screen, desktop.Size);
            // The form covers x from width-240 to width-40 and y from height-180 to height-30, so
            // this point and the cursor point both lie on its lime area.
            Assert.Equal(Color.Lime.ToArgb(), desktop.GetPixel(screen.Width - 140, screen.Height - 110).ToArgb());
            Assert.Equal(Color.Lime.ToArgb(), underCursor.ToArgb());
        }

        private static UnsafeBitmap TwoBlobs()
        {
            // black picture, two white squares: 3x3 at (2,2) and 4x2 at (10,5)
            Bitmap bitmap = new Bitmap(16, 10);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.Black);
                g.FillRectangle(Brushes.White, 2, 2, 3, 3);
                g.FillRectangle(Brushes.White, 10, 5, 4, 2);
            }
            return bitmap;
        }

        [Fact]
        public void SVGReader_Create_DrawsTheShapesOfTheFile()
        {
            string sFile = TempFile(".svg");
            File.WriteAllText(sFile, "<svg xmlns=\"http://www.w3.org/2000/svg\"><rect x=\"10\" y=\"10\" width=\"50\" height=\"40\" style=\"fill:rgb(255,0,0);stroke-width:1\"/>"
                + "<rect x=\"100\" y=\"10\" width=\"50\" height=\"40\" rx=\"10\" ry=\"10\" style=\"fill:rgb(0,0,255)\"/><circle cx=\"300\" cy=\"200\" r=\"40\" fill=\"green\"/></svg>");

            UnsafeBitmap bitmap = SVGReader.Create(sFile);

            // The file gives no size, and the reader is expected to use a 1024x768 canvas.
            Assert.Equal(new Size(1024, 768), bitmap.Size);
            Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(30, 30).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), bitmap.GetPixel(125, 30).ToArgb());
            // With rx and ry of 10, the point one pixel inside the corner of the blue rectangle
            // falls outside the rounded corner and stays on the white background.
            Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(101, 11).ToArgb());
            Assert.Equal(Color.Green.ToArgb(), bitmap.GetPixel(300, 200).ToArgb());
        }

        [Fact]
        public void SVGReader_Create_DrawsShapesWithoutPositionOrStyleAttribute()
        {
            string sFile = TempFile(".svg");
            File.WriteAllText(sFile, "<svg xmlns=\"http://www.w3.org/2000/svg\"><rect width=\"20\" height=\"20\" style=\"fill:rgb(255,0,0)\"/>"
                + "<line x1=\"100\" y1=\"50\" x2=\"200\" y2=\"50\" stroke=\"blue\"/></svg>");

            UnsafeBitmap bitmap = SVGReader.Create(sFile);

            // Without x and y the rectangle starts at the origin, so (10, 10) lies inside it.
            Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(10, 10).ToArgb());
            // The line has a stroke attribute and no style attribute, and is still drawn in blue.
            Assert.Equal(Color.Blue.ToArgb(), bitmap.GetPixel(150, 50).ToArgb());
        }

        [Fact]
        public void PSD_Create_ReturnsThePicture()
        {
            UnsafeBitmap bitmap = PSD.Create(WritePsd());
            Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(0, 0).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), bitmap.GetPixel(3, 1).ToArgb());
        }

        [Fact]
        public void Tiff_Create_ReadsTheFile()
        {
            string sFile = TempFile(".tif");
            Bitmap bitmap = new Bitmap(8, 6);
            bitmap.SetPixel(5, 4, Color.Lime);
            bitmap.Save(sFile, System.Drawing.Imaging.ImageFormat.Tiff);

            // The TIFF was written by GDI+ with a single lime pixel at (5, 4).
            UnsafeBitmap tiff = Tiff.Create(sFile);

            Assert.Equal(new Size(8, 6), tiff.Size);
            Assert.Equal(Color.Lime.ToArgb(), tiff.GetPixel(5, 4).ToArgb());
        }

        [Fact]
        public void Txt_Create_DrawsTheText()
        {
            string sFile = TempFile(".txt");
            File.WriteAllText(sFile, "WWWW");
            UnsafeBitmap bitmap = Txt.Create(sFile);
            int nDark = 0;
            for (int y = 0; y < 20; y++) for (int x = 0; x < 60; x++) if (bitmap.GetPixel(x, y).R < 128) nDark++;
            // Four wide W glyphs should darken more than 20 pixels in the top-left 60x20 area.
            Assert.True(nDark > 20);
            // The page is at least 501 pixels in each direction and has a white background.
            Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(500, 500).ToArgb());
        }

        [Fact]
        public void Dicom_Create_WindowsMonochromePixels()
        {
            MemoryStream m = new MemoryStream();
            BinaryWriter w = new BinaryWriter(m);
            w.Write(new byte[128]); w.Write(Encoding.ASCII.GetBytes("DICM"));
            Action<ushort, ushort, string, byte[]> element = (g, e, vr, value) =>
            {
                w.Write(g); w.Write(e); w.Write(Encoding.ASCII.GetBytes(vr));
                // OW elements use the long form: two reserved bytes and a 4-byte length; the other
                // types have a 2-byte length.
                if (vr == "OW") { w.Write((ushort)0); w.Write(value.Length); } else w.Write((ushort)value.Length);
                w.Write(value);
            };
            element(0x0002, 0x0010, "UI", Encoding.ASCII.GetBytes("1.2.840.10008.1.2.1\0"));
            // Rows 1, columns 3, 16 bits allocated, window centre 500 and width 200.
            element(0x0028, 0x0010, "US", BitConverter.GetBytes((ushort)1));
            element(0x0028, 0x0011, "US", BitConverter.GetBytes((ushort)3));
            element(0x0028, 0x0100, "US", BitConverter.GetBytes((ushort)16));
            element(0x0028, 0x1050, "DS", Encoding.ASCII.GetBytes("500 "));
            element(0x0028, 0x1051, "DS", Encoding.ASCII.GetBytes("200 "));
            element(0x7FE0, 0x0010, "OW", new byte[] { 0x2C, 0x01, 0xF4, 0x01, 0xE8, 0x03 }); // 300, 500, 1000
            string sFile = TempFile(".dcm");
            File.WriteAllBytes(sFile, m.ToArray());

            UnsafeBitmap bitmap = Dicom.Create(sFile);

            Assert.Equal(new Size(3, 1), bitmap.Size);
            // The window spans 400 to 600: 300 lies below it and gives 0, 500 is the middle and
            // gives 128, and 1000 lies above it and gives 255.
            Assert.Equal(0, bitmap.GetPixel(0, 0).R);
            Assert.Equal(128, bitmap.GetPixel(1, 0).R);
            Assert.Equal(255, bitmap.GetPixel(2, 0).R);
        }

        [Theory]
        [InlineData("png")]
        [InlineData("bmp")]
        [InlineData("gif")]
        [InlineData("tif")]
        [InlineData("jpg")]
        public void KnownImageFormats_Save_WritesTheCurrentPixels(string _sExtension)
        {
            UnsafeBitmap bitmap = new Bitmap(32, 16);
            bitmap.Clear(Color.White);
            for (int y = 0; y < 16; y++) for (int x = 0; x < 16; x++) bitmap.SetPixel(x, y, Color.Blue);
            string sFile = TempFile("." + _sExtension);

            new KnownImageFormats().Save(sFile, bitmap);

            using (Bitmap saved = new Bitmap(sFile))
            {
                // Left half blue and right half white, with loose thresholds so lossy JPEG and GIF
                // palettes still pass.
                Assert.True(saved.GetPixel(8, 8).B > 200 && saved.GetPixel(8, 8).R < 60);
                Assert.True(saved.GetPixel(24, 8).R > 200);
            }
        }

        [Fact]
        public void KnownImageFormats_Save_UnknownExtensionThrows()
        {
            // The extension is looked up like a dictionary key, so an unknown one throws
            // KeyNotFoundException.
            Assert.Throws<KeyNotFoundException>(() => new KnownImageFormats().Save(TempFile(".xyz"), new Bitmap(2, 2)));
        }

        [Fact]
        public void UnsafeFourierBitmap_ForwardAndBackwardGivesThePictureBack()
        {
            Bitmap picture = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(picture)) { g.Clear(Color.Black); g.FillRectangle(Brushes.Gray, 4, 4, 8, 6); }
            UnsafeFourierBitmap fourier = new UnsafeFourierBitmap(picture);
            Bitmap before = fourier.ToBitmap();

            Fourier.FFT2(fourier.Data, fourier.Width, fourier.Height, FourierDirection.Forward);
            Fourier.FFT2(fourier.Data, fourier.Width, fourier.Height, FourierDirection.Backward);
            // Scales by 1 / N because the backward transform returns each value N times too large.
            for (int i = 0; i < fourier.Data.Length; i++) fourier.Data[i] *= 1f / fourier.Data.Length;
            Bitmap after = fourier.ToBitmap();

            // Rounding when converting back to pixels may move a value by one.
            Assert.InRange(after.GetPixel(6, 6).R - before.GetPixel(6, 6).R, -1, 1);
            Assert.InRange(after.GetPixel(1, 1).R - before.GetPixel(1, 1).R, -1, 1);
            // Makes sure (6, 6) lies in the grey rectangle, so the comparison is not just black
            // against black.
            Assert.True(before.GetPixel(6, 6).R > 60);
        }

        [Fact]
        public void BlobExtractor_Detect_FindsTheKnownBlobs()
        {
            Blob[] aBlob = new BlobExtractor(TwoBlobs()).Detect();
            // blob 0 is the background
            Assert.Equal(3, aBlob.Length);
            // Blob sizes 3 * 3 = 9 and 4 * 2 = 8 leave 160 - 17 background pixels.
            Assert.Equal(16 * 10 - 17, aBlob[0].Points.Count);
            Assert.Contains(new Point(2, 2), aBlob[1].Points);
            Assert.Equal(9, aBlob[1].Points.Count);
            Assert.Equal(8, aBlob[2].Points.Count);
        }

        [Fact]
        public void BlobExtractor_Detect_KeepsABranchingShapeInOneBlob()
        {
            // The 14 white pixels connect only through diagonal neighbours, for example (0,1) to
            // (1,2) to (2,1), so they must form one blob.
            string[] aRow = { "#.....#.", "#.#####.", ".#.###.#", "...#...." };
            Bitmap bitmap = new Bitmap(8, 4);
            for (int y = 0; y < 4; y++)
                for (int x = 0; x < 8; x++)
                    bitmap.SetPixel(x, y, aRow[y][x] == '#' ? Color.White : Color.Black);
            Blob[] aBlob = new BlobExtractor(bitmap).Detect();
            Assert.Equal(2, aBlob.Length);
            Assert.Equal(14, aBlob[1].Points.Count);
            // The shape spans x 0 to 7 and y 0 to 3, giving width 8 and height 4.
            Assert.Equal(new[] { 8, 4, 14 }, new[] { aBlob[1].Width, aBlob[1].Height, aBlob[1].PixelCount });
        }

        [Fact]
        public void Segmentator_FastSegmentation_PaintsRunsWithTheirAverage()
        {
            Bitmap bitmap = new Bitmap(12, 4);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.FromArgb(10, 10, 10));
                g.FillRectangle(new SolidBrush(Color.FromArgb(200, 200, 200)), 6, 0, 6, 4);
            }
            // A value of 14 inside the dark half, close to its neighbours' 10.
            bitmap.SetPixel(3, 1, Color.FromArgb(14, 14, 14));

            new ImageRecognition2.Segmentator(bitmap, 10, 10, 10).FastSegmentation();

            // The near-dark pixel is expected to join its run and be painted with the run's
            // average, like its neighbours.
            Assert.Equal(bitmap.GetPixel(2, 1), bitmap.GetPixel(3, 1));
            Assert.Equal(bitmap.GetPixel(2, 1), bitmap.GetPixel(4, 1));
            // The bright half starts at x = 6 and keeps its own value of 200.
            Assert.Equal(200, bitmap.GetPixel(10, 1).R);
        }

        [Fact]
        public void DrawPixelColorDependencyLine_AndBoundingBox_FindTheObject()
        {
            Bitmap bitmap = new Bitmap(20, 10);
            using (Graphics g = Graphics.FromImage(bitmap)) { g.Clear(Color.White); g.FillRectangle(Brushes.Blue, 5, 3, 6, 4); }
            List<Point> aPoint = new List<Point>();
            // Collects the blue rectangle's pixels: x 5 to 10 and y 3 to 6.
            for (int y = 0; y < 10; y++) for (int x = 0; x < 20; x++) if (bitmap.GetPixel(x, y).B == 255 && bitmap.GetPixel(x, y).R == 0) aPoint.Add(new Point(x, y));

            DrawPixelColorDependencyLine dependency = new DrawPixelColorDependencyLine(bitmap);
            dependency.Analyse();
            BoundingBoxEstimator estimator = new BoundingBoxEstimator(aPoint);
            UnsafeBitmap picture = bitmap;
            Assert.Equal(new Rectangle(5, 3, 6, 4), estimator.Estimate(picture));
            // The conversion locks the Bitmap's bits; it must be unlocked before the Bitmap is
            // read or drawn on directly again.
            picture.UnlockImage();

            Assert.Contains(new Point(5, 3), dependency.ConnectionPoints);
            Assert.Contains(new Point(11, 6), dependency.ConnectionPoints);
            // Analyse is expected to draw red inside the object on the same bitmap.
            Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(8, 4).ToArgb());
            estimator.Draw(Pens.Lime, bitmap);
            // (5, 5) lies on the left edge of the estimated box.
            Assert.Equal(Color.Lime.ToArgb(), bitmap.GetPixel(5, 5).ToArgb());
        }

        [Fact]
        public void ImageTools_TakeScreenshot_CapturesTheNamedWindow()
        {
            Form form = new Form { Text = "fmt007 screenshot", StartPosition = FormStartPosition.Manual, Location = new Point(Screen.PrimaryScreen.Bounds.Width - 460, Screen.PrimaryScreen.Bounds.Height - 160), Size = new Size(160, 120), BackColor = Color.Magenta };
            form.Show();
            form.BringToFront();
            for (int i = 0; i < 10; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }

            // The first call finds the window by its title; the second, with null and true,
            // captures the whole primary screen.
            Bitmap window = ImageRecognition2.ImageTools.TakeScreenshot("fmt007 screenshot", false);
            Bitmap desktop = ImageRecognition2.ImageTools.TakeScreenshot(null, true);
            form.Close();

            Assert.Equal(Color.Magenta.ToArgb(), window.GetPixel(window.Width / 2, window.Height / 2).ToArgb());
            Assert.Equal(Screen.PrimaryScreen.Bounds.Size, desktop.Size);
        }

        [Theory]
        [InlineData(AUTOCROP_MODE.DEFAULT)]
        [InlineData(AUTOCROP_MODE.COLORDEPENDENCYLINES)]
        [InlineData(AUTOCROP_MODE.RGBFILTER_METHOD)]
        public void AutoCrop_Crop_CutsOutTheObject(AUTOCROP_MODE _mode)
        {
            Bitmap bitmap = new Bitmap(40, 30);
            using (Graphics g = Graphics.FromImage(bitmap)) { g.Clear(Color.Black); g.FillRectangle(Brushes.Blue, 10, 8, 12, 9); }
            AutoCrop autoCrop = new AutoCrop { AUTOCROP_MODE = _mode, DrawRectangle = false };

            UnsafeBitmap cropped = autoCrop.Crop(bitmap);

            // the default mode crops columns only
            Assert.Equal(10, autoCrop.CropRectangle.X);
            Assert.Equal(12, cropped.Width);
            // The object spans x 10 to 21 and y 8 to 16, so it is 12 wide and 9 high; the default
            // mode keeps 29 rows.
            Assert.Equal(_mode == AUTOCROP_MODE.DEFAULT ? 29 : 9, cropped.Height);
        }

        [Fact]
        public void ObjectExtractor_Extract_FindsTheKnownObjects()
        {
            Bitmap bitmap = new Bitmap(40, 30);
            using (Graphics g = Graphics.FromImage(bitmap)) { g.Clear(Color.Black); g.FillRectangle(Brushes.White, 3, 3, 6, 5); g.FillRectangle(Brushes.Red, 20, 10, 8, 8); }

            List<BitmapObject> aObject = new ObjectExtractor(bitmap, 3, true).Extract();

            List<int> aPixelCount = aObject.ConvertAll(o => o.PixelCount);
            aPixelCount.Sort();
            // The white 6x5 rectangle gives 30 pixels and the red 8x8 square gives 64.
            Assert.Equal(new List<int> { 30, 64 }, aPixelCount);

            // columns of red and magenta differ in blue only, so compared by R they make one object
            using (Graphics g = Graphics.FromImage(bitmap)) { g.Clear(Color.Black); for (int x = 20; x < 28; x++) g.FillRectangle(x % 2 == 0 ? Brushes.Red : Brushes.Magenta, x, 10, 1, 8); }
            ObjectExtractor extractor = new ObjectExtractor(bitmap, 3, true);
            // Red and magenta both have R = 255, so compared by R the eight columns form a single
            // 64-pixel object.
            extractor.ProcessingMode = LowLevelGraphics.Filter.EXPERIMENTAL1.R;
            Assert.Equal(new List<int> { 64 }, extractor.Extract().ConvertAll(o => o.PixelCount));
        }
    }
}
