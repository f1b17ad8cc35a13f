/*
 * Runs the image filters of LowLevelGraphics.Filter, both as a group and one by one. One test
 * finds every public filter with a parameterless constructor and runs it on 24 and 32 bit
 * pictures, each run in a task with a 20 second limit. WithSecondPicture fills any empty picture
 * property a filter needs before it runs. The other tests use Filled and Square to build small
 * pictures with known white pixels and check single pixels. Their expected values follow from the
 * kernel, window or operator of the filter under test.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Threading.Tasks;
using LowLevelGraphics;
using LowLevelGraphics.Filter;
using Xunit;

namespace Tests
{
    public class FilterRunTests
    {
        /// <summary>A colour gradient with a white square on a black patch, so binary filters find a shape.</summary>
        static Bitmap Picture(PixelFormat _format)
        {
            // The left half, x < 12, is a colour gradient: red x*20 reaches at most 220 and green
            // y*15 at most 225. The right half is black with a white 6x6 square at x 15..20 and y
            // 4..9, which gives binary and shape filters an object to find.
            Bitmap bmp = new Bitmap(24, 16, _format);
            for (int y = 0; y < 16; y++)
                for (int x = 0; x < 24; x++)
                    bmp.SetPixel(x, y, x >= 12 ? (x >= 15 && x < 21 && y >= 4 && y < 10 ? Color.White : Color.Black)
                                                : Color.FromArgb(x * 20, y * 15, (x * y * 3) % 256));
            return bmp;
        }

        /// <summary>
        /// Clears a 24 bit picture to one colour and then sets each listed point to white.
        /// </summary>
        static Bitmap Filled(int _nWidth, int _nHeight, Color _color, params Point[] _aWhite)
        {
            Bitmap bmp = new Bitmap(_nWidth, _nHeight, PixelFormat.Format24bppRgb);
            using (Graphics g = Graphics.FromImage(bmp)) g.Clear(_color);
            foreach (Point point in _aWhite) bmp.SetPixel(point.X, point.Y, Color.White);
            return bmp;
        }

        static Point[] Square(int _nX, int _nY, int _nSize)
        {
            // Point i lies in column i % size and row i / size of the block. For example,
            // Square(2, 2, 3) gives the nine points from (2,2) to (4,4).
            return Enumerable.Range(0, _nSize * _nSize).Select(i => new Point(_nX + i % _nSize, _nY + i / _nSize)).ToArray();
        }

        /// <summary>A filter that reads a second picture (template, background image) from an empty property gets one.</summary>
        static BaseImageFilter WithSecondPicture(BaseImageFilter _filter, PixelFormat _format)
        {
            // Only readable and writable properties without index parameters are taken, because
            // GetValue and SetValue without an index argument work only on those. The property
            // named Bitmap is excluded, and so is every type other than UnsafeBitmap and Bitmap.
            foreach (var property in _filter.GetType().GetProperties().Where(p => p.CanRead && p.CanWrite && p.Name != "Bitmap"
                && p.GetIndexParameters().Length == 0 && (p.PropertyType == typeof(UnsafeBitmap) || p.PropertyType == typeof(Bitmap))))
            {
                // A property that is already set keeps its value. Only a null property gets a new
                // picture in the same pixel format as the main input.
                if (property.GetValue(_filter) == null)
                    property.SetValue(_filter, property.PropertyType == typeof(Bitmap) ? (object)Picture(_format) : new UnsafeBitmap(Picture(_format)));
            }
            return _filter;
        }

        [Fact]
        public void EveryFilterRunsOn24And32BitPictures()
        {
            IEnumerable<Type> filters = typeof(BaseImageFilter).Assembly.GetTypes().Where(t => t.IsPublic && !t.IsAbstract
                && typeof(BaseImageFilter).IsAssignableFrom(t) && t.Namespace.StartsWith("LowLevelGraphics.Filter")
                && t.GetConstructor(Type.EmptyTypes) != null);
            List<string> failures = new List<string>();
            // This lower bound makes sure the reflection query has not silently found only a few
            // filters.
            Assert.True(filters.Count() > 250, filters.Count() + " filters found");
            foreach (Type type in filters.OrderBy(t => t.FullName))
            {
                foreach (PixelFormat format in new[] { PixelFormat.Format24bppRgb, PixelFormat.Format32bppArgb })
                {
                    // StereoFromStillAndDepthmap reads only the still and depth map its constructor is given
                    Func<BaseImageFilter> create = () => type == typeof(StereoFromStillAndDepthmap)
                        ? new StereoFromStillAndDepthmap(Picture(PixelFormat.Format24bppRgb), Picture(PixelFormat.Format24bppRgb), true)
                        : (BaseImageFilter)Activator.CreateInstance(type);
                    // The filter is also created inside the task, so an exception from its
                    // constructor is reported with the filter's name like any other failure. A
                    // filter that hangs cannot block the whole loop, because Wait gives up after
                    // 20 seconds.
                    Task<UnsafeBitmap> run = Task.Run(() => WithSecondPicture(create(), format).Execute(new UnsafeBitmap(Picture(format))));
                    try
                    {
                        if (!run.Wait(TimeSpan.FromSeconds(20))) failures.Add(type.Name + " " + format + ": still running after 20 s");
                        else if (run.Result == null) failures.Add(type.Name + " " + format + ": returned null");
                    }
                    catch (AggregateException e)
                    {
                        // Activator.CreateInstance wraps an exception from a constructor in a
                        // TargetInvocationException. Unwrapping it here reports the real
                        // exception.
                        Exception inner = e.InnerException is System.Reflection.TargetInvocationException ? e.InnerException.InnerException : e.InnerException;
                        failures.Add(type.Name + " " + format + ": " + inner.GetType().Name + " " + inner.Message + " at "
                            + (inner.StackTrace ?? "").Split('\n')[0].Trim());
                    }
                }
            }
            // Each filter type runs twice, once for each pixel format, so the total is twice the
            // number of types.
            Assert.True(failures.Count == 0, failures.Count + " of " + 2 * filters.Count() + " filter runs failed:\n" + string.Join("\n", failures));
        }

        [Fact]
        public void ConvolutionKeepsFlatAreasByItsKernelSum()
        {
            // GaussianBlur's kernel sum equals its factor, so a flat grey stays; the Sobel kernels sum to 0.
            UnsafeBitmap blurred = new GaussianBlur().Execute(Filled(8, 8, Color.FromArgb(100, 100, 100)));
            UnsafeBitmap edges = new Sobel(Sobel_Mode.VERTICAL).Execute(Filled(8, 8, Color.FromArgb(100, 100, 100)));
            Assert.Equal(Color.FromArgb(100, 100, 100).ToArgb(), blurred.GetPixel(4, 4).ToArgb());
            Assert.Equal(Color.FromArgb(0, 0, 0).ToArgb(), edges.GetPixel(4, 4).ToArgb());
            // Sobel with its default mode must also give 0, like the vertical mode.
            Assert.Equal(Color.FromArgb(0, 0, 0).ToArgb(), new Sobel().Execute(Filled(8, 8, Color.FromArgb(100, 100, 100))).GetPixel(4, 4).ToArgb());
        }

        [Fact]
        public void ConvolutionCustomReadsTheNeighboursAsTheyWereBeforeTheRun()
        {
            // The kernel takes each pixel's left neighbour, so the picture moves one pixel to the right.
            ConvolutionCustom shift = new ConvolutionCustom();
            // The white pixel is at (1,1). If the filter wrote in place from left to right, (1,1)
            // would turn black first and (2,1) would then copy that black. A white (2,1) therefore
            // shows that the filter reads the picture as it was before the run.
            shift.Kernel = new double[,] { { 0, 1, 0 }, { 0, 0, 0 }, { 0, 0, 0 } };
            UnsafeBitmap shifted = shift.Execute(Filled(4, 3, Color.Black, new Point(1, 1)));
            Assert.Equal(Color.White.ToArgb(), shifted.GetPixel(2, 1).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), shifted.GetPixel(1, 1).ToArgb());
        }

        [Fact]
        public void CompassMarksTheRowsBesideAnEdgeAndLeavesFlatRowsBlack()
        {
            // Black above row 3, white from row 3 down: only the windows centred on rows 2 and 3 see the edge.
            UnsafeBitmap edges = new Compass().Execute(Filled(5, 6, Color.Black, Enumerable.Range(0, 15).Select(i => new Point(i % 5, 3 + i / 5)).ToArray()));
            Assert.Equal(Color.Black.ToArgb(), edges.GetPixel(2, 1).ToArgb());
            Assert.NotEqual(Color.Black.ToArgb(), edges.GetPixel(2, 2).ToArgb());
            Assert.NotEqual(Color.Black.ToArgb(), edges.GetPixel(2, 3).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), edges.GetPixel(2, 4).ToArgb());
        }

        [Fact]
        public void SimpleConvolutionReadsTheUntouchedPictureInEveryChannel()
        {
            // The mask takes each pixel from its left neighbour, so a white column moves one pixel right without smearing.
            CSharpMask mask = new CSharpMask();
            // The centre weight is 0 and the left weight is 1, so each output pixel is a copy of
            // its left neighbour.
            mask.Pixel = 0;
            mask.MiddleLeft = 1;
            // The white column is at x = 3. It must appear at x = 4 only. If the filter read
            // pixels it had already written, the white would spread on to x = 5.
            UnsafeBitmap shifted = new SimpleConvolution(mask).Execute(Filled(10, 6, Color.Black, Enumerable.Range(0, 6).Select(y => new Point(3, y)).ToArray()));
            Assert.Equal(Color.White.ToArgb(), shifted.GetPixel(4, 2).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), shifted.GetPixel(5, 2).ToArgb());
        }

        [Fact]
        public void OpenRemovesSpecksAndCloseFillsHoles()
        {
            // Opening keeps the 3x3 square at (2..4, 2..4), corners included, and removes the
            // single white speck at (9,9).
            UnsafeBitmap opened = new Open().Execute(Filled(12, 12, Color.Black, Square(2, 2, 3).Concat(new[] { new Point(9, 9) }).ToArray()));
            Assert.Equal(Color.White.ToArgb(), opened.GetPixel(2, 2).ToArgb());
            Assert.Equal(Color.White.ToArgb(), opened.GetPixel(4, 4).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), opened.GetPixel(9, 9).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), opened.GetPixel(5, 5).ToArgb());

            // The 5x5 square at (3..7, 3..7) has a hole at its centre, (5,5). Closing fills the
            // hole, keeps the corner (3,3) and leaves the background at (1,1) black.
            UnsafeBitmap closed = new Close().Execute(Filled(12, 12, Color.Black, Square(3, 3, 5).Where(p => p != new Point(5, 5)).ToArray()));
            Assert.Equal(Color.White.ToArgb(), closed.GetPixel(5, 5).ToArgb());
            Assert.Equal(Color.White.ToArgb(), closed.GetPixel(3, 3).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), closed.GetPixel(1, 1).ToArgb());
        }

        [Fact]
        public void GrayDilationSpreadsABrightPixelToItsNeighbours()
        {
            // The white pixel at (2,2) spreads to its diagonal neighbour (1,1). The pixel (0,0),
            // two steps away, keeps the grey 50.
            UnsafeBitmap dilated = new GrayDilation().Execute(Filled(5, 5, Color.FromArgb(50, 50, 50), new Point(2, 2)));
            Assert.Equal(Color.White.ToArgb(), dilated.GetPixel(1, 1).ToArgb());
            Assert.Equal(Color.FromArgb(50, 50, 50).ToArgb(), dilated.GetPixel(0, 0).ToArgb());
        }

        [Fact]
        public void SegmentationOtusKeepsABlackAndWhitePicture()
        {
            // The input already has only black and white, so the threshold must split exactly at
            // the square: 3x3 white at (1..3, 1..3).
            UnsafeBitmap segmented = new SegmentationOtus().Execute(Filled(6, 6, Color.Black, Square(1, 1, 3)));
            Assert.Equal(Color.Black.ToArgb(), segmented.GetPixel(0, 0).ToArgb());
            Assert.Equal(Color.White.ToArgb(), segmented.GetPixel(2, 2).ToArgb());
        }

        [Fact]
        public void FindOnlyKeepsTheListedColoursAndReplacesTheRest()
        {
            // The row is black, white and blue. The expected output keeps black and white and
            // turns blue into red.
            Bitmap bmp = Filled(3, 1, Color.Black, new Point(1, 0));
            bmp.SetPixel(2, 0, Color.Blue);
            UnsafeBitmap found = new FindOnly().Execute(bmp);
            Assert.Equal(new[] { Color.Black, Color.White, Color.Red }.Select(c => c.ToArgb()), new[] { found.GetPixel(0, 0), found.GetPixel(1, 0), found.GetPixel(2, 0) }.Select(c => c.ToArgb()));
        }

        [Fact]
        public void UnsafeBitmap24OperatorsCombineKnownPixels()
        {
            // Red 0x3C with 0x0F gives & 0x0C, ^ 0x33, | 0x3F and + 0x4B. Green 100 + 200 is
            // clamped to 255, and !a gives 255 - 100 = 155 and 255 - 200 = 55.
            UnsafeBitmap24 a = Filled(2, 2, Color.FromArgb(0x3C, 100, 200));
            UnsafeBitmap24 b = Filled(2, 2, Color.FromArgb(0x0F, 200, 0));
            Assert.Equal(Color.FromArgb(0x0C, 100 & 200, 0).ToArgb(), (a & b).GetPixel(1, 1).ToArgb());
            Assert.Equal(Color.FromArgb(0x33, 100 ^ 200, 200).ToArgb(), (a ^ b).GetPixel(1, 1).ToArgb());
            Assert.Equal(Color.FromArgb(0x3F, 100 | 200, 200).ToArgb(), (a | b).GetPixel(1, 1).ToArgb());
            Assert.Equal(Color.FromArgb(0x4B, 255, 200).ToArgb(), (a + b).GetPixel(1, 1).ToArgb());
            Assert.Equal(Color.FromArgb(255, 127, 255).ToArgb(), (a / b).GetPixel(1, 1).ToArgb());
            Assert.Equal(Color.FromArgb(255 - 0x3C, 155, 55).ToArgb(), (!a).GetPixel(0, 0).ToArgb());
            // the shifts move the blue byte 200 (0xC8) as a grey: left 0x90, right 0x64
            UnsafeBitmap24 c = Filled(2, 2, Color.FromArgb(0x3C, 100, 200));
            // 0xC8 << 1 is 0x190, of which the low byte 0x90 is kept. 0xC8 >> 1 is 0x64.
            Assert.Equal(Color.FromArgb(0x90, 0x90, 0x90).ToArgb(), (c << 1).GetPixel(1, 1).ToArgb());
            Assert.Equal(Color.FromArgb(0x64, 0x64, 0x64).ToArgb(), (c >> 1).GetPixel(1, 1).ToArgb());
        }

        [Fact]
        public void Convolution1dAveragesOverTheWholeKernel()
        {
            // the five-tap kernel averages a pixel with the four before it in its row
            UnsafeBitmap result = new Convolution1d().Execute(Filled(6, 1, Color.Black, new Point(0, 0)));
            Assert.Equal(51, result.GetPixel(4, 0).R);
        }
            [Fact]
        public void CornerAndSusanCompareThePictureAsItWasGiven()
        {
            // the corner mark of (2,1) beside the white pixel is no neighbour of (3,1)
            UnsafeBitmap corner = new Corner().Execute(Filled(5, 3, Color.Black, new Point(1, 1)));
            Assert.Equal(Color.White.ToArgb(), corner.GetPixel(2, 1).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), corner.GetPixel(3, 1).ToArgb());
            // Susan marks a pixel only when its brightness differs from the centre by about 0.37 or more
            Bitmap dark = Filled(10, 10, Color.Black, new Point(6, 4));
            dark.SetPixel(3, 4, Color.FromArgb(26, 26, 26));
            Susan finder = new Susan();
            UnsafeBitmap susan = finder.Execute(dark);
            Assert.Equal(Color.Black.ToArgb(), susan.GetPixel(3, 4).ToArgb());
            Assert.Equal(Color.White.ToArgb(), susan.GetPixel(6, 4).ToArgb());
            // The test checks Points as well as the picture, so the list of found points must
            // match the pixels that were marked.
            Assert.Contains(new Point(6, 4), finder.Points);
            Assert.DoesNotContain(new Point(3, 4), finder.Points);
        }

        [Fact]
        public void FastSegmentation2RunsOnlyThePassesOfItsMode()
        {
            // two rows of near greys: only the vertical pass joins them
            Bitmap bmp = Filled(4, 2, Color.FromArgb(100, 100, 100));
            // Row 0 is grey 100 and row 1 is grey 106, so the rows differ by 6 in each channel.
            for (int x = 0; x < 4; x++) bmp.SetPixel(x, 1, Color.FromArgb(106, 106, 106));
            // The clone keeps bmp unchanged for the second run, in case Execute writes into its
            // input.
            UnsafeBitmap rows = new FastSegmentation2 { FastSegmentationMode = FASTSEGMENTATION_MODE.HORIZONTAL }.Execute((Bitmap)bmp.Clone());
            Assert.NotEqual(rows.GetPixel(2, 0).ToArgb(), rows.GetPixel(2, 1).ToArgb());
            UnsafeBitmap both = new FastSegmentation2().Execute(bmp);
            Assert.Equal(both.GetPixel(2, 0).ToArgb(), both.GetPixel(2, 1).ToArgb());
        }

        [Fact]
        public void FlatFieldCorrectsAlikeOnEachRunAndKeepsItsBackground()
        {
            // The background is grey 50 with a white pixel at (4,4), so the pixel (4,4) is where
            // the correction differs from its surroundings.
            FlatField flatField = new FlatField { BackgroundImage = Filled(8, 8, Color.FromArgb(50, 50, 50), new Point(4, 4)) };
            int nFirst = flatField.Execute(Filled(8, 8, Color.FromArgb(100, 100, 100))).GetPixel(4, 4).R;
            Assert.Equal(nFirst, flatField.Execute(Filled(8, 8, Color.FromArgb(100, 100, 100))).GetPixel(4, 4).R);
            // The white pixel in the background is still there after two runs, so Execute must not
            // write its result into BackgroundImage.
            Assert.Equal(Color.White.ToArgb(), flatField.BackgroundImage.GetPixel(4, 4).ToArgb());
        }

        [Fact]
        public void DarknessAndCommonestFilterChangeEachPixelByTheirSettings()
        {
            // With its default settings, Darkness takes white down by 10 to 245.
            Assert.Equal(Color.FromArgb(245, 245, 245).ToArgb(), new Darkness().Execute(Filled(2, 2, Color.White)).GetPixel(1, 1).ToArgb());
            // only (1,1) lies inside the 4x4 picture's border; it takes the nearest colour of its window
            Bitmap bmp = Filled(4, 4, Color.Black);
            bmp.SetPixel(1, 1, Color.FromArgb(255, 0, 0));
            bmp.SetPixel(2, 2, Color.FromArgb(250, 0, 0));
            bmp.SetPixel(1, 2, Color.FromArgb(200, 0, 0));
            // The clone keeps bmp unchanged for the second run with SizeX = 1.
            Assert.Equal(250, new CommonestFilter().Execute((Bitmap)bmp.Clone()).GetPixel(1, 1).R);
            Assert.Equal(200, new CommonestFilter { SizeX = 1 }.Execute(bmp).GetPixel(1, 1).R);
        }

        [Fact]
        public void ConnectedPixelLinesDrawsTheTracedPointsOnTheStraightLine()
        {
            // each trace of a black column runs over rows 1 to 3; its straight line between them holds row 2
            UnsafeBitmap lines = new ConnectedPixelLines().Execute(Filled(3, 5, Color.Black));
            Assert.Equal(Color.Blue.ToArgb(), lines.GetPixel(1, 2).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), lines.GetPixel(1, 1).ToArgb());
        }

        [Fact]
        public void CoarsePaintsEachBlockInItsOwnTopLeftColour()
        {
            // The expected values fit 2x2 blocks: red at (2,0) fills the block that holds (3,1),
            // blue at (0,2) the block that holds (1,3), and the block at (0,0) stays black.
            Bitmap bmp = Filled(4, 4, Color.Black);
            bmp.SetPixel(2, 0, Color.Red);
            bmp.SetPixel(0, 2, Color.Blue);
            UnsafeBitmap coarse = new Coarse().Execute(bmp);
            Assert.Equal(Color.Red.ToArgb(), coarse.GetPixel(3, 1).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), coarse.GetPixel(1, 3).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), coarse.GetPixel(1, 1).ToArgb());
        }

        [Fact]
        public void FourierTransformationShowsTheSpectrumOfAFlatPictureAsOnePointInTheMiddle()
        {
            // A flat picture has energy only in its zero-frequency term, which is drawn at the
            // centre (4,4) of the 8x8 spectrum. Every other point, such as (1,2), stays black.
            UnsafeBitmap spectrum = new FourierTransformation().Execute(Filled(8, 8, Color.FromArgb(128, 128, 128)));
            Assert.Equal(Color.White.ToArgb(), spectrum.GetPixel(4, 4).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), spectrum.GetPixel(1, 2).ToArgb());
        }

        [Fact]
        public void ColorEdgeDetectionOnABackgroundMarksOnlyRealEdges()
        {
            ColorEdgeDetection detection = new ColorEdgeDetection();
            detection.SetBackgroundColor = true;
            // The 18 points fill columns 3 to 5 in all 6 rows, so the only edge lies between x = 2
            // and x = 3.
            UnsafeBitmap edges = detection.Execute(Filled(6, 6, Color.Black, Enumerable.Range(0, 18).Select(i => new Point(3 + i % 3, i / 3)).ToArray()));
            // (4,2) lies inside the white area and has no edge. (2,2) is the last background pixel
            // beside the edge and must be marked.
            Assert.Equal(Color.Black.ToArgb(), edges.GetPixel(4, 2).ToArgb());
            Assert.Equal(Color.White.ToArgb(), edges.GetPixel(2, 2).ToArgb());
        }

        [Fact]
        public void ClusteringGivesEveryRowTheOneMean()
        {
            // 5 pixels make a 15 byte row, padded to 16.
            UnsafeBitmap clustered = new Clustering().Execute(Filled(5, 4, Color.Black, Square(0, 2, 2)));
            Assert.Equal(clustered.GetPixel(0, 0).ToArgb(), clustered.GetPixel(4, 3).ToArgb());
            Assert.Equal(clustered.GetPixel(0, 0).ToArgb(), clustered.GetPixel(0, 3).ToArgb());
        }

        [Fact]
        public void SymmetryGivesThePictureOfASquareAWeightSomewhere()
        {
            UnsafeBitmap symmetry = new Symmetry().Execute(Filled(12, 12, Color.Black, Square(3, 3, 6)));
            // Only the inner pixels from 1 to 10 are searched, and at least one of them must be
            // white.
            Assert.Contains(Enumerable.Range(1, 10).SelectMany(y => Enumerable.Range(1, 10).Select(x => symmetry.GetPixel(x, y).ToArgb())), c => c == Color.White.ToArgb());
        }

        [Fact]
        public void CenterPointReflectionTurnsEveryQuarterHalfWayRound()
        {
            Bitmap bmp = Picture(PixelFormat.Format24bppRgb);
            // Each point (x,y) should move to (23 - x, 15 - y). For example, (12,8) goes to
            // (11,7).
            Color[] aCorner = { bmp.GetPixel(0, 0), bmp.GetPixel(23, 0), bmp.GetPixel(0, 15), bmp.GetPixel(12, 8) };
            UnsafeBitmap turned = new CenterPointReflection().Execute(bmp);
            Assert.Equal(aCorner.Select(c => c.ToArgb()), new[] { turned.GetPixel(23, 15), turned.GetPixel(0, 15), turned.GetPixel(23, 0), turned.GetPixel(11, 7) }.Select(c => c.ToArgb()));
        }
    }
}
