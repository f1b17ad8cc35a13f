using System;
using System.Drawing;
using LowLevelGraphics;
using LowLevelGraphics.Filter;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The desktop program's filter menus and tool strip: the filters only 005 uses, and one test
    /// per Action class through its Run as Form1.InitializeEventHandlers joins it.
    /// </summary>
    public class ImageRecognition2ActionTests
    {
        static Bitmap Filled(int _nWidth, int _nHeight, Color _color)
        {
            Bitmap bitmap = new Bitmap(_nWidth, _nHeight);
            using (Graphics g = Graphics.FromImage(bitmap)) g.Clear(_color);
            return bitmap;
        }

        [Fact]
        public void Lambda_ComputesEachPixelFromTheExpressionAndClamps()
        {
            Bitmap bitmap = Filled(3, 2, Color.FromArgb(100, 200, 250));
            bitmap.SetPixel(1, 1, Color.FromArgb(10, 20, 30));
            using (UnsafeBitmap unsafeBitmap = new Lambda("c.R + 10, c.G * 2, 255 - c.B").Execute(bitmap)) { }
            Assert.Equal(Color.FromArgb(110, 255, 5).ToArgb(), bitmap.GetPixel(0, 0).ToArgb());
            Assert.Equal(Color.FromArgb(20, 40, 225).ToArgb(), bitmap.GetPixel(1, 1).ToArgb());
        }

        [Fact]
        public void Lambda_TextThatDoesNotCompileThrows()
        {
            Assert.Throws<ArgumentException>(() => new Lambda("c.Q +").Execute(Filled(1, 1, Color.Red)));
        }

        [Fact]
        public void Anaglyph_ColorTakesRedFromLeftAndGreenBlueFromRight()
        {
            UnsafeBitmap left = Filled(2, 2, Color.FromArgb(200, 10, 20));
            UnsafeBitmap right = Filled(2, 2, Color.FromArgb(30, 40, 50));
            Anaglyph anaglyph = new Anaglyph { Mode = AnaglyphMode.Color };
            Assert.Equal(Color.FromArgb(200, 40, 50).ToArgb(), anaglyph.Process(left, right).GetPixel(1, 1).ToArgb());
            anaglyph.Mode = AnaglyphMode.GrayScaleCompare;
            // gray(left) = 0.299*200 + 0.587*10 + 0.114*20 = 67; gray(right) = 0.299*30 + 0.587*40 + 0.114*50 = 38
            Assert.Equal(Color.FromArgb(67, 38, 38).ToArgb(), anaglyph.Process(left, right).GetPixel(0, 0).ToArgb());
        }

        [Fact]
        public void DisparityMap_FindsTheShiftBetweenTheViews()
        {
            // a random texture, and the right view is the left one shifted 4 pixels to the left
            Random random = new Random(7);
            Bitmap left = new Bitmap(40, 12);
            Bitmap right = new Bitmap(40, 12);
            for (int y = 0; y < 12; y++)
                for (int x = 0; x < 40; x++)
                {
                    int n = random.Next(256);
                    left.SetPixel(x, y, Color.FromArgb(n, n, n));
                }
            for (int y = 0; y < 12; y++)
                for (int x = 0; x < 40; x++)
                    right.SetPixel(x, y, left.GetPixel(Math.Min(x + 4, 39), y));
            UnsafeBitmap unsafeLeft = left, unsafeRight = right;
            foreach (DISPARITY_MAP mode in new[] { DISPARITY_MAP.SAD, DISPARITY_MAP.CORRELATION })
            {
                UnsafeBitmap result = new DisparityMap { MODE = mode }.Process(unsafeLeft, unsafeRight);
                // d = 4 of at most 16 is written as 4 * 255 / 16 = 63
                Assert.Equal(63, result.GetPixel(25, 6).R);
                Assert.Equal(0, result.GetPixel(0, 0).R);
            }
        }
    }
}
