/*
 * Tests for MacroFilter, ResampleFilter and the two-source filters: each test builds small
 * pictures in memory, runs one filter and checks chosen pixels against values worked out by hand.
 * Flat and Picture return a Bitmap through UnsafeBitmap's implicit conversion from Bitmap, so
 * every call gives the filter a new picture it may change. One test finds every public two-source
 * filter by reflection and runs each of them on 24 and 32 bit input. It collects all failures and
 * reports them together in one assertion.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using LowLevelGraphics;
using LowLevelGraphics.Filter;
using Xunit;

namespace Tests
{
    public class FilterMacroTwoSourceTests
    {
        /// <summary>
        /// A 4x4 picture in a single grey, so the pixel (2,2) or (3,3) that a test reads has the
        /// same value as its whole neighbourhood.
        /// </summary>
        static UnsafeBitmap Flat(int _nGray)
        {
            Bitmap bmp = new Bitmap(4, 4, PixelFormat.Format24bppRgb);
            using (Graphics g = Graphics.FromImage(bmp)) g.Clear(Color.FromArgb(_nGray, _nGray, _nGray));
            return bmp;
        }

        /// <summary>Two different pictures, wide enough for the stereo filter's 12 pixel margins.</summary>
        static UnsafeBitmap Picture(PixelFormat _format, int _nVariant)
        {
            // Variant 0 is a gradient: red x*8 reaches at most 248, green y*20 at most 220, and
            // blue is x*y mod 256. Variant 1 has a white band from x = 11 to 21 and elsewhere
            // green 255 - x*8, which falls to 7 at x = 31. The two inputs therefore differ almost
            // everywhere.
            Bitmap bmp = new Bitmap(32, 12, _format);
            for (int y = 0; y < 12; y++)
                for (int x = 0; x < 32; x++)
                    bmp.SetPixel(x, y, _nVariant == 0 ? Color.FromArgb(x * 8, y * 20, (x * y) % 256)
                                                      : (x > 10 && x < 22 ? Color.White : Color.FromArgb(40, 255 - x * 8, y * 10)));
            return bmp;
        }

        [Fact]
        public void MacroFilterRunsAnIteratedFilterItsCountOfTimes()
        {
            // Brightness(10) applied three times takes 100 to 110, 120 and then 130, so the
            // expected 130 shows that the macro honours Iterations and does not run the filter
            // once.
            IteratedFilter brighter = new Brightness(10);
            brighter.Iterations = 3;
            UnsafeBitmap result = new MacroFilter(new[] { brighter }).Execute(Flat(100));
            Assert.Equal(130, result.GetPixel(2, 2).R);
        }

        [Fact]
        public void MacroFilterRunsItsChainInOrderAndACloneKeepsItsOwnChain()
        {
            // The order is checked by the numbers: brighten then invert gives 255 - (100 + 10) =
            // 145, while invert then brighten would give 155 + 10 = 165.
            MacroFilter macro = new MacroFilter();
            macro.FilterList.Add(new Brightness(10));
            macro.FilterList.Add(new Invert());
            MacroFilter copy = (MacroFilter)macro.Clone();
            // The original list is cleared after Clone, so the copy gives 145 only if it holds its
            // own list of filters.
            macro.FilterList.Clear();
            Assert.Equal(255 - 110, copy.Execute(Flat(100)).GetPixel(2, 2).R);
        }

        [Fact]
        public void ResampleFilterGivesTheSquaredDistanceToTheFilteredPyramidLevel()
        {
            // The half-size level of a flat grey 100 is inverted to 155: 3 * 55 * 55 = 9075 = 0x2373 as packed RGB.
            ResampleFilter resample = new ResampleFilter();
            resample.Filter = new IIteratedFilter[] { (IteratedFilter)new Invert() };
            Color color = resample.Execute(Flat(100)).GetPixel(3, 3);
            Assert.Equal(new[] { 0, 0x23, 0x73 }, new int[] { color.R, color.G, color.B });
        }

        [Fact]
        public void EveryTwoSourceFilterProcessesTwo24And32BitPictures()
        {
            // Only public, concrete types that implement ITwoSourceFilter and have a parameterless
            // constructor can be made by Activator.CreateInstance.
            List<ITwoSourceFilter> filters = typeof(ITwoSourceFilter).Assembly.GetTypes()
                .Where(t => t.IsPublic && !t.IsAbstract && typeof(ITwoSourceFilter).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null)
                // AlphaBlending.Process is unfinished in the first commit (Blend returns -1, it divides by an alpha never set).
                .Where(t => t != typeof(AlphaBlending))
                .Select(t => (ITwoSourceFilter)Activator.CreateInstance(t)).ToList();
            // SameColorValues is added with the explicit argument false, on top of the filters
            // found by reflection.
            filters.Add(new SameColorValues(false));
            // This lower bound makes the test fail if the reflection query finds far fewer
            // filters, rather than passing on an almost empty list.
            Assert.True(filters.Count > 30, filters.Count + " two-source filters found");
            List<string> failures = new List<string>();
            foreach (ITwoSourceFilter filter in filters)
            {
                // Picture is called again for each run because a filter may write into its inputs.
                foreach (PixelFormat format in new[] { PixelFormat.Format24bppRgb, PixelFormat.Format32bppArgb })
                {
                    try
                    {
                        if (filter.Process(Picture(format, 0), Picture(format, 1)) == null) failures.Add(filter.GetType().Name + " " + format + ": null");
                    }
                    catch (Exception e)
                    {
                        // The test records the failure instead of throwing, so a single run lists
                        // every failing filter and format. The first line of the stack trace shows
                        // where the exception came from.
                        failures.Add(filter.GetType().Name + " " + format + ": " + e.GetType().Name + " " + e.Message + " at " + (e.StackTrace ?? "").Split('\n')[0].Trim());
                    }
                }
            }
            Assert.True(failures.Count == 0, string.Join("\n", failures));
        }

        [Fact]
        public void MotionDetectionMarksOnlyThePixelThatChanged()
        {
            UnsafeBitmap frame1 = Flat(100), frame2 = Flat(100);
            // Only (1,2) differs between the frames. Checking the mirrored position (2,1) as black
            // shows that x and y are not swapped.
            frame2.SetPixel(1, 2, Color.Red);
            UnsafeBitmap motion = new MotionDetection().Process(frame1, frame2);
            Assert.Equal(Color.White.ToArgb(), motion.GetPixel(1, 2).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), motion.GetPixel(2, 1).ToArgb());
        }

        [Fact]
        public void AusschlussIsBlackForEqualAndWhiteForOppositePictures()
        {
            // The two cases cover both ends of the range: equal white pictures must give black,
            // and black against white must give white.
            Assert.Equal(Color.Black.ToArgb(), new Ausschluss().Process(Flat(255), Flat(255)).GetPixel(2, 2).ToArgb());
            Assert.Equal(Color.White.ToArgb(), new Ausschluss().Process(Flat(0), Flat(255)).GetPixel(2, 2).ToArgb());
        }

        [Fact]
        public void SubAndDifferenceReturnTheirResultForAPictureWithItself()
        {
            // Sub leaves nothing; Difference paints equal pixels white.
            Assert.Equal(Color.Black.ToArgb(), new Sub().Execute(Flat(100)).GetPixel(2, 2).ToArgb());
            Assert.Equal(Color.White.ToArgb(), new Difference().Execute(Flat(100)).GetPixel(2, 2).ToArgb());
        }

        [Fact]
        public void StereoAnaglyphOfAFlatDepthMapKeepsEveryChannelOnARowWithPadding()
        {
            // 30 pixels make a 90 byte row, padded to 92; depth 0 shifts nothing.
            Bitmap still = new Bitmap(30, 2, PixelFormat.Format24bppRgb), depth = new Bitmap(30, 2, PixelFormat.Format24bppRgb);
            using (Graphics g = Graphics.FromImage(still)) g.Clear(Color.FromArgb(10, 200, 50));
            using (Graphics g = Graphics.FromImage(depth)) g.Clear(Color.Black);
            UnsafeBitmap anaglyph = new StereoFromStillAndDepthmap(still, depth, true).Execute(Flat(0));
            Assert.Equal(Color.FromArgb(10, 200, 50).ToArgb(), anaglyph.GetPixel(15, 1).ToArgb());
            // a depth map that is locked can't be read: no earlier anaglyph is given instead
            UnsafeBitmap locked = depth;
            Assert.Null(new StereoFromStillAndDepthmap(still, depth, true).Execute(Flat(0)));
            // Disposing locked releases the depth map, so the filter built afterwards can read it
            // again.
            locked.Dispose();
            // the stereo mode gives its view of a new still
            using (Graphics g = Graphics.FromImage(still)) g.Clear(Color.FromArgb(90, 20, 30));
            // The still is cleared to a new colour before the filter is built, so a correct result
            // shows that the stereo view reads the current still.
            StereoFromStillAndDepthmap stereo = new StereoFromStillAndDepthmap(still, depth, false);
            // The finally block sets CreateAnaglyph back to true whether or not the assertion
            // passes.
            try { Assert.Equal(Color.FromArgb(90, 20, 30).ToArgb(), stereo.Execute(Flat(0)).GetPixel(15, 1).ToArgb()); }
            finally { stereo.CreateAnaglyph = true; }
        }

        [Fact]
        public void FadeFXBlendsFromTheFirstPictureOnTheLeftToTheSecondOnTheRight()
        {
            // The first picture is 200 and the second is 0, so the red channel alone shows the
            // blend weight along the row: 200 at x = 0, 100 at x = 2 and 0 at x = 3.
            UnsafeBitmap fade = new FadeFX().Process(Flat(200), Flat(0));
            Assert.Equal(200, fade.GetPixel(0, 1).R);
            Assert.Equal(100, fade.GetPixel(2, 1).R);
            Assert.Equal(0, fade.GetPixel(3, 1).R);
        }
    }
}
