using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ConnectedComponents;
using FourierTools.DSP;
using LowLevelGraphics;
using LowLevelGraphics.ImageFormats;
using LowLevelGraphics.VideoFormats;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 007 image formats, Fourier, connected components, screen capture and video.
    /// </summary>
    public class LowLevelGraphicsFormatsTests
    {
        private static string TempFile(string _sExtension)
        {
            return Path.Combine(Path.GetTempPath(), "fmt007-" + Guid.NewGuid().ToString("N") + _sExtension);
        }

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
            w(Encoding.ASCII.GetBytes("8BPS")); w(BigEndian(1, 2)); w(new byte[6]);
            w(BigEndian(3, 2)); w(BigEndian(2, 4)); w(BigEndian(4, 4)); w(BigEndian(8, 2)); w(BigEndian(3, 2));
            w(BigEndian(0, 4)); w(BigEndian(0, 4)); w(BigEndian(0, 4));
            w(BigEndian(1, 2));
            // each row: two runs of 2 bytes (header -1 = repeat twice)
            byte[][] aRow = { new byte[] { 0xFF, 255, 0xFF, 0 }, new byte[] { 0xFF, 0, 0xFF, 0 }, new byte[] { 0xFF, 0, 0xFF, 255 } };
            for (int i = 0; i < 6; i++) w(BigEndian(4, 2));
            for (int c = 0; c < 3; c++) { w(aRow[c]); w(aRow[c]); }
            string sFile = TempFile(".psd");
            File.WriteAllBytes(sFile, m.ToArray());
            return sFile;
        }

        private static byte[] Chunk(string _sId, params byte[][] _aData)
        {
            MemoryStream m = new MemoryStream();
            m.Write(Encoding.ASCII.GetBytes(_sId), 0, 4);
            m.Write(new byte[4], 0, 4);
            foreach (byte[] a in _aData) m.Write(a, 0, a.Length);
            byte[] aChunk = m.ToArray();
            BitConverter.GetBytes(aChunk.Length - 8).CopyTo(aChunk, 4);
            return aChunk.Length % 2 == 1 ? Concat(aChunk, new byte[1]) : aChunk;
        }

        private static byte[] Concat(byte[] _a, byte[] _b)
        {
            byte[] a = new byte[_a.Length + _b.Length];
            _a.CopyTo(a, 0);
            _b.CopyTo(a, _a.Length);
            return a;
        }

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
                for (int y = 0; y < 2; y++) for (int x = 0; x < 2; x++) aFrame[y * 8 + x * 3] = (byte)(k * 100);
                aMovi.Add(Chunk("00db", aFrame));
            }
            byte[] aStrh = new byte[56];
            Encoding.ASCII.GetBytes("vidsDIB ").CopyTo(aStrh, 0);
            byte[] aStrf = Ints(40, 2, 2, 1 | (24 << 16), 0, 0, 0, 0, 0, 0);
            byte[] aHdrl = Chunk("LIST", Encoding.ASCII.GetBytes("hdrl"), Chunk("avih", Ints(40000, 0, 0, 0, _nFrames, 0, 1, 0, 2, 2, 0, 0, 0, 0)),
                Chunk("LIST", Encoding.ASCII.GetBytes("strl"), Chunk("strh", aStrh), Chunk("strf", aStrf)));
            string sFile = TempFile(".avi");
            File.WriteAllBytes(sFile, Chunk("RIFF", Encoding.ASCII.GetBytes("AVI "), aHdrl, Chunk("LIST", aMovi.ToArray())));
            return sFile;
        }

        [Fact]
        public void CPSD_DecodesRlePsdToBitmapHandle()
        {
            CPSD psd = new CPSD();
            Assert.Equal(0, psd.Load(WritePsd()));
            Bitmap bitmap = Image.FromHbitmap(psd.GetHBitmap());
            Assert.Equal(new Size(4, 2), bitmap.Size);
            Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(1, 1).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), bitmap.GetPixel(2, 0).ToArgb());
        }

        [Fact]
        public void CPSD_RejectsFileWithoutSignature()
        {
            string sFile = TempFile(".psd");
            File.WriteAllBytes(sFile, new byte[40]);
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
            Assert.Equal(fSum, aData[0].Re, 3);
            Fourier.FFT2(aData, 8, 4, FourierDirection.Backward);

            for (int i = 0; i < aData.Length; i++)
            {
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
                foreach (Span span in component.Spans) { nPixels += span.EndX - span.StartX + 1; bBlack = span.Color == Color.Black; }
                if (bBlack) aBlackSizes.Add(nPixels);
            }
            Assert.Equal(new List<int> { 3, 3 }, aBlackSizes);
            Assert.Equal(3, components.Count);
        }

        [Fact]
        public void ConvexHull_KeepsOnlyCornerPoints()
        {
            image.Point[] aPoint = { new image.Point(0, 0), new image.Point(4, 0), new image.Point(2, 1), new image.Point(4, 4), new image.Point(0, 4), new image.Point(1, 2) };
            image.Point[] aHull = image.Convexhull.ConvexHull(aPoint);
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
                Assert.Equal(k * 100, frame.GetPixel(1, 1).B);
                Assert.Equal(k + 1, avi.Position);
            }
            Assert.Null(avi.GetNextFrame());
            avi.Close();
        }

        [Fact]
        public void GetDesktop_CapturesTheXScreen()
        {
            Form form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(40, 40), Size = new Size(200, 150), BackColor = Color.Lime, FormBorderStyle = FormBorderStyle.None };
            form.Show();
            for (int i = 0; i < 10; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }

            Bitmap desktop = Core.GetDesktop();
            form.Close();

            Assert.Equal(Screen.PrimaryScreen.Bounds.Size, desktop.Size);
            Assert.Equal(Color.Lime.ToArgb(), desktop.GetPixel(140, 110).ToArgb());
        }
    }
}
