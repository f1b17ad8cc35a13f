/*
 * Each test builds a small bitmap or a set of colour values in memory, runs one LowLevelGraphics
 * filter, conversion or helper on it, and checks exact pixels or values. Most pictures come from
 * Filled and pass into UnsafeBitmap through its conversions from Bitmap or Image. Filters are
 * expected to write through the wrapper, so the assertions read the same Bitmap or wrapper
 * afterwards. No test shares state with another.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using LowLevelGraphics;
using LowLevelGraphics.Filter;
using LowLevelGraphics.Histograms;
using Xunit;

namespace Tests
{
    public class LowLevelGraphicsCoreTests
    {
        /// <summary>
        /// Sets every pixel one at a time with SetPixel, so the fill is correct for any pixel
        /// format the tests pass in, padded rows included.
        /// </summary>
        private static Bitmap Filled(int _nWidth, int _nHeight, PixelFormat _format, Color _color)
        {
            Bitmap bitmap = new Bitmap(_nWidth, _nHeight, _format);
            for (int y = 0; y < _nHeight; y++)
                for (int x = 0; x < _nWidth; x++)
                    bitmap.SetPixel(x, y, _color);
            return bitmap;
        }

        [Fact]
        public void FilterOnWrapped24BitBitmapChangesItInPlace()
        {
            // 5 pixels of 3 bytes: every row has padding, which the pointer walk must skip.
            Bitmap bitmap = Filled(5, 3, PixelFormat.Format24bppRgb, Color.FromArgb(10, 20, 30));
            // The cast goes through Image to use UnsafeBitmap's explicit conversion from Image;
            // the wrapper shares the Bitmap, so the filter's change shows in bitmap itself.
            UnsafeBitmap unsafeBitmap = (UnsafeBitmap)(Image)bitmap;
            new Brightness(20).Execute(unsafeBitmap);
            // Dispose is called twice on purpose: the second call is expected not to throw.
            unsafeBitmap.Dispose();
            unsafeBitmap.Dispose();

            // Pixel (4, 2) is the last one of the last row, just before the row padding;
            // Brightness(20) adds 20 to each channel, so (10, 20, 30) becomes (30, 40, 50).
            Assert.Equal(Color.FromArgb(30, 40, 50).ToArgb(), bitmap.GetPixel(4, 2).ToArgb());

            // Even after disposal, SetPixel on the wrapper is expected to reach the wrapped
            // InternalBitmap, and GetPixel to read the same value back.
            unsafeBitmap.SetPixel(0, 0, Color.Red);
            Assert.Equal(Color.Red.ToArgb(), unsafeBitmap.InternalBitmap.GetPixel(0, 0).ToArgb());
            Assert.Equal(Color.Red.ToArgb(), unsafeBitmap.GetPixel(0, 0).ToArgb());
        }

        [Fact]
        public void FilterOn32BitBitmapStepsThreeBytesAndKeepsAlpha()
        {
            Bitmap bitmap = Filled(4, 2, PixelFormat.Format32bppArgb, Color.FromArgb(200, 100, 50, 20));
            // Implicit conversion from Bitmap; for this 32-bit picture the wrapper still reports 3
            // bytes per pixel.
            UnsafeBitmap unsafeBitmap = bitmap;
            Assert.Equal(3, unsafeBitmap.BytesPerPixelCount);
            new Brightness(20).Execute(unsafeBitmap).Dispose();

            Color color = bitmap.GetPixel(3, 1);
            Assert.Equal(200, color.A);
            // Each channel of (100, 50, 20) should rise by 20 to about (120, 70, 40), within one
            // either way, while alpha stays 200.
            Assert.InRange(color.R, 119, 121);
            Assert.InRange(color.G, 69, 71);
            Assert.InRange(color.B, 39, 41);
        }

        [Fact]
        public void FiltersWritingThroughASecondWrapperChangeThePictureGiven()
        {
            // Kuwahara (size 3) takes the mean of the most uniform of the four 2x2 quadrants: a lone black
            // pixel lies in all four of its own, so it becomes the mean of the first, (3 * 255 + 0) / 4.
            UnsafeBitmap bitmap = Filled(4, 4, PixelFormat.Format24bppRgb, Color.White);
            bitmap.SetPixel(1, 1, Color.Black);
            new Kuwahara().Execute(bitmap).Dispose();
            // Pixel (3, 3) is more than one step from the black pixel, so it is expected to stay
            // white.
            Assert.Equal(Color.FromArgb(191, 191, 191).ToArgb(), bitmap.GetPixel(1, 1).ToArgb());
            Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(3, 3).ToArgb());

            // A uniform grey input is expected to give white at the lower right corner (2, 1).
            UnsafeBitmap difference = new Difference2().Execute(Filled(3, 2, PixelFormat.Format24bppRgb, Color.Gray));
            Assert.Equal(Color.White.ToArgb(), difference.GetPixel(2, 1).ToArgb());

            UnsafeBitmap energy = Filled(2, 2, PixelFormat.Format24bppRgb, Color.FromArgb(50, 50, 50));
            // The same picture passed as both inputs must still give a pixel different from the
            // input grey.
            Assert.NotEqual(Color.FromArgb(50, 50, 50).ToArgb(), new DualEnergy().Process(energy, energy).GetPixel(1, 1).ToArgb());
            // the high energy picture takes part
            UnsafeBitmap low = Filled(2, 2, PixelFormat.Format24bppRgb, Color.FromArgb(50, 50, 50));
            int nSame = new DualEnergy().Process(low, (UnsafeBitmap)low.Clone()).GetPixel(1, 1).ToArgb();
            // A fresh low picture, because the previous Process call may have changed it; both
            // calls then start from the same low input and differ only in the second one.
            low = Filled(2, 2, PixelFormat.Format24bppRgb, Color.FromArgb(50, 50, 50));
            Assert.NotEqual(nSame, new DualEnergy().Process(low, Filled(2, 2, PixelFormat.Format24bppRgb, Color.FromArgb(100, 100, 100))).GetPixel(1, 1).ToArgb());
        }

        [Fact]
        public void ColorFunctionsDistanceAndLuminance()
        {
            // The full distance is sqrt(3 * 255 * 255), about 441.67; the expected 441 shows the
            // integer result is truncated.
            Assert.Equal(441, ColorFunctions.Distance(Color.Black, Color.White));
            Assert.Equal(3 * 255 * 255, ColorFunctions.DistanceSquared(Color.Black, Color.White));
            Assert.Equal(255f, ColorFunctions.GetLuminance(Color.White), 3);
            // For pure red, 0.299 * 255 is about 76.2, which gives 76.
            Assert.Equal(76, ColorFunctions.Gray(Color.FromArgb(255, 0, 0)));
            // Channel differences 10, 10 and 5 lie exactly at the limits and pass, so the limits
            // are inclusive.
            Assert.True(ColorFunctions.IsInColorTolerance(Color.FromArgb(10, 10, 10), Color.FromArgb(20, 0, 15), 10, 10, 5));
            // Blue now differs by 6, one more than its limit of 5, so the check fails.
            Assert.False(ColorFunctions.IsInColorTolerance(Color.FromArgb(10, 10, 10), Color.FromArgb(20, 0, 16), 10, 10, 5));
        }

        [Fact]
        public void HsvKeepsTheFractionsOfSaturationAndHue()
        {
            LowLevelGraphics.ColorSpaces.HSV hsv = new LowLevelGraphics.ColorSpaces.HSV(Color.FromArgb(200, 100, 50));
            // Max 200 and min 50 give S = (200 - 50) / 200 = 0.75.
            Assert.Equal(0.75, hsv.S, 3);
            // Red is the maximum, so hue = 60 * (G - B) / (max - min) = 60 * 50 / 150 = 20
            // degrees.
            Assert.Equal(20, hsv.H, 3);
            Assert.Equal(Color.FromArgb(200, 100, 50).ToArgb(), hsv.ToColor().ToArgb());
            Assert.Equal(Color.White.ToArgb(), new LowLevelGraphics.ColorSpaces.HSV(Color.White).ToColor().ToArgb());
            // HSI's hue is in degrees too, on both sides of G == B
            Assert.Equal(new[] { 0.0, 60, 240 }, new[] { Color.Red, Color.Yellow, Color.Blue }.Select(c => Math.Round(new LowLevelGraphics.ColorSpaces.HSI(c).H, 3)));
        }

        [Fact]
        public void FrequencyAndWaveletFiltersReturnTheirPicture()
        {
            UnsafeBitmap grey = Filled(8, 8, PixelFormat.Format24bppRgb, Color.FromArgb(100, 100, 100));
            // A uniform picture should come back unchanged for the value 250; 251 is the first
            // value that gives null.
            Assert.Equal(Color.FromArgb(100, 100, 100).ToArgb(), ImageFilters.menuItem22_Click(grey, 250).GetPixel(1, 1).ToArgb());
            Assert.Null(ImageFilters.menuItem22_Click(grey, 251));
            // The value 10 keeps the 8x8 size, while 0 gives null.
            Assert.Equal(new Size(8, 8), ImageFilters.menuItem45_Click(grey, 10).Size);
            Assert.Null(ImageFilters.menuItem45_Click(grey, 0));
        }

        [Fact]
        public void HclLightnessOfColoursWithAZeroChannel()
        {
            // 127.5 is half of 255; pure red must not get a lightness of zero just because two of
            // its channels are zero.
            Assert.Equal(127.5, new LowLevelGraphics.ColorSpaces.HCL(Color.FromArgb(255, 0, 0)).L, 3);
            Assert.Equal(0, new LowLevelGraphics.ColorSpaces.HCL(Color.FromArgb(0, 0, 0)).L, 3);
        }

        [Fact]
        public void PointSortBothDownOrdersByXThenY()
        {
            System.Collections.Generic.List<Point> points = new System.Collections.Generic.List<Point> { new Point(2, 0), new Point(1, 150), new Point(1, 5) };
            points.Sort(new PointSort(PointSort.Mode.BothDown));
            // Equal X values fall back to Y, and 150 after 5 shows Y is compared as a number.
            Assert.Equal(new[] { new Point(1, 5), new Point(1, 150), new Point(2, 0) }, points);
        }

        [Fact]
        public void YCbCrGivesTheColorBack()
        {
            Assert.Equal(Color.White.ToArgb(), new LowLevelGraphics.ColorSpaces.YCbCr(Color.White).ToColor().ToArgb());
            Assert.Equal(Color.FromArgb(200, 100, 50).ToArgb(), new LowLevelGraphics.ColorSpaces.YCbCr(Color.FromArgb(200, 100, 50)).ToColor().ToArgb());
            LowLevelGraphics.ColorSpaces.IRgBy red = new LowLevelGraphics.ColorSpaces.IRgBy(Color.Red);
            // For red, log(255 + 1) = ln 256 and log(0 + 1) = 0, so I = ln256 / 3, Rg = ln256 - 0
            // and By = 0 - (ln256 + 0) / 2.
            Assert.Equal(new[] { Math.Log(256) / 3, Math.Log(256), -Math.Log(256) / 2 }, new[] { red.I, red.Rg, red.By });
            LowLevelGraphics.ColorSpaces.CIELCH lch = new LowLevelGraphics.ColorSpaces.CIELCH(Color.FromArgb(200, 100, 50));
            Color fromLch = new LowLevelGraphics.ColorSpaces.CIELCH(lch.L, lch.C, lch.H).ToColor();
            // Going to LCH and back through the (L, C, H) constructor may round, so each channel
            // may differ by one.
            Assert.True(Math.Abs(fromLch.R - 200) <= 1 && Math.Abs(fromLch.G - 100) <= 1 && Math.Abs(fromLch.B - 50) <= 1, fromLch.ToString());
        }

        [Fact]
        public void VectorMatrixScalesEveryValueOfANonSquareArray()
        {
            // The array is indexed [column, row]: three columns of two rows.
            VectorMatrix matrix = new VectorMatrix(new double[,] { { 1, 2 }, { 3, 4 }, { 5, 6 } }) * 2;
            Assert.Equal(2, matrix[0, 0]);
            // Column 2, row 1 holds 6, so doubling gives 12.
            Assert.Equal(12, matrix[2, 1]);
        }

        [Fact]
        public void ColorSegmentationFindsKeyForEveryMaximumCombination()
        {
            // BaseColorSegmentation2 looks up the letters ColorFunctions.RGBMaxLetters gives.
            UnsafeBitmap bitmap = new Bitmap(3, 1, PixelFormat.Format24bppRgb);
            bitmap.SetPixel(0, 0, Color.FromArgb(200, 50, 200));
            bitmap.SetPixel(1, 0, Color.FromArgb(10, 90, 90));
            bitmap.SetPixel(2, 0, Color.FromArgb(7, 7, 7));
            new BaseColorSegmentation2().Execute(bitmap);

            // Red and blue share the maximum, so the pixel maps to magenta; at (10, 90, 90) green
            // and blue share it, giving cyan, and all three equal gives gray.
            Assert.Equal(Color.Magenta.ToArgb(), bitmap.GetPixel(0, 0).ToArgb());
            Assert.Equal(Color.Cyan.ToArgb(), bitmap.GetPixel(1, 0).ToArgb());
            Assert.Equal(Color.Gray.ToArgb(), bitmap.GetPixel(2, 0).ToArgb());
        }

        [Fact]
        public void StatisticsCountsColorsAndSorts()
        {
            UnsafeBitmap bitmap = Filled(3, 2, PixelFormat.Format24bppRgb, Color.FromArgb(255, 0, 0));
            bitmap.SetPixel(0, 0, Color.White);
            bitmap.SetPixel(1, 0, Color.Black);
            bitmap.SetPixel(2, 0, Color.Black);

            Statistics statistics = new Statistics(bitmap);
            // The picture holds three distinct colours: red three times, black twice, white once.
            Assert.Equal(3, statistics.Count);
            Assert.Equal(3, statistics.ColorDictionary[Color.FromArgb(255, 0, 0)]);

            statistics.SortBy(PROCESSING_MODE.Luminance);
            // Luminance sorts ascending, so black comes first and white last.
            Assert.Equal(Color.Black.ToArgb(), statistics[0].Color.ToArgb());
            Assert.Equal(Color.White.ToArgb(), statistics[statistics.Count - 1].Color.ToArgb());

            statistics.SortBy(PROCESSING_MODE.ColorCount);
            // Sorting by count is ascending as well: red (3) ends the list and a single-use colour
            // (white) starts it.
            Assert.Equal(Color.FromArgb(255, 0, 0), statistics.ColorList[statistics.ColorList.Count - 1].Key);
            Assert.Equal(1, statistics.ColorList[0].Value);
        }

        [Fact]
        public void ErodeRemovesOneLayerThroughTheEdgeSets()
        {
            UnsafeBitmap bitmap = Filled(5, 5, PixelFormat.Format24bppRgb, Color.Black);
            for (int y = 1; y < 4; y++)
                for (int x = 1; x < 4; x++)
                    bitmap.SetPixel(x, y, Color.White);

            new Erode().Execute(bitmap);

            int nWhite = 0;
            for (int y = 0; y < 5; y++)
                for (int x = 0; x < 5; x++)
                    if (bitmap.GetPixel(x, y).ToArgb() == Color.White.ToArgb()) nWhite++;
            // One erosion of the 3x3 white square in a 5x5 black picture leaves only its centre.
            Assert.Equal(1, nWhite);
            Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(2, 2).ToArgb());
        }

        [Fact]
        public void PseudoColorUsesTheNamedColorMap()
        {
            UnsafeBitmap bitmap = Filled(2, 1, PixelFormat.Format24bppRgb, Color.FromArgb(0, 0, 0));
            bitmap.SetPixel(1, 0, Color.FromArgb(255, 255, 255));
            new Gray2PSeudoColor(PREDEFINED_COLORLIST.JET).Execute(bitmap);

            // In the JET map, black maps to dark blue (0, 0, 128) and white to dark red (128, 0,
            // 0).
            Assert.Equal(Color.FromArgb(0, 0, 128).ToArgb(), bitmap.GetPixel(0, 0).ToArgb());
            Assert.Equal(Color.FromArgb(128, 0, 0).ToArgb(), bitmap.GetPixel(1, 0).ToArgb());
        }
    }
}
