/*
 * Compass edge detection with 3×3 masks held as 32 fields, in four families of eight: Prewitt,
 * Sobel, Kirsch and Robinson. Execute hands the bitmap to Apply_Compass, which clones it, reads
 * every convolution from the clone, writes into the caller's bitmap and disposes the clone at the
 * end. For each pixel inside a one-pixel frame it tries the chosen family's masks 1 to 8 in order
 * and writes a marker colour whenever a new largest positive response appears. It then writes that
 * largest response, scaled, offset and clamped to 0..255, as grey. kertype picks the family;
 * coloured picks named colours or ARGB integers for the markers.
 */
using System;
using System.Drawing;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Overrides Execute and Clone from BaseImageFilter. Every mask is an instance field set by its
    /// initialiser, so each Compass owns its own 32 arrays and nothing needs to be prepared before
    /// Execute is called.
    /// </summary>
    public class Compass : BaseImageFilter
    {

        /// <summary>
        /// Copies of the width and height last passed to Apply_Compass. The pixel loops take their
        /// bounds from these rather than from the bitmap. They are zero until the first run and
        /// keep their values after it returns.
        /// </summary>
        private int d_w = 0;
        private int d_h = 0;

        int[] dest_1d = null;
        int[] label_1d = null;


        /// <summary>
        /// The field initialisers fill in the masks, so this constructor needs no extra setup.
        /// </summary>
        public Compass()
            : base()
        {
        }

        /// <summary>
        /// Clone uses this constructor. It reads nothing from its argument: the new instance gets
        /// fresh mask arrays from the field initialisers, and d_w and d_h start at zero until its
        /// first run.
        /// </summary>
        internal Compass(Compass _compass)
        {
        }

        /// <summary>
        /// Prewitt family: the centre weighs -2 and the ring holds +1 and -1, so the nine weights
        /// sum to zero. Within each family, mask n+1 is mask n with the outer ring moved one cell
        /// round the centre, so the eight masks cover eight directions. The number in the name, not
        /// the declaration order, sets the order in which Apply_Compass tries them.
        /// </summary>
        int[,] prewitt3 =
            new int[,] { { -1, 1, 1 },
                         { -1, -2, 1 },
                         { -1, 1, 1 } };

        int[,] prewitt4 =
            new int[,] { { 1, 1, 1 },
                         { -1, -2, 1 },
                         { -1, -1, 1 } };

        int[,] prewitt5 =
            new int[,] { { 1, 1, 1 },
                         { 1, -2, 1 },
                         { -1, -1, -1 } };

        int[,] prewitt6 =
            new int[,] { { 1, 1, 1 },
                         { 1, -2, -1 },
                         { 1, -1, -1 } };

        int[,] prewitt7 =
            new int[,] { { 1, 1, -1 },
                         { 1, -2, -1 },
                         { 1, 1, -1 } };

        int[,] prewitt8 =
            new int[,] { { 1, -1, -1 },
                         { 1, -2, -1 },
                         { 1, 1, 1 } };


        /// <summary>
        /// Declared after prewitt3..8 but tried first. Worked example of the ring step: reading
        /// clockwise from top-left, prewitt1's ring is -1,-1,-1,1,1,1,1,1 and prewitt2's is
        /// -1,-1,1,1,1,1,1,-1. That is the same sequence moved by one cell.
        /// </summary>
        int[,] prewitt1 =
            new int[,] { { -1, -1, -1 },
                         { 1, -2, 1 },
                         { 1, 1, 1 } };

        int[,] prewitt2 =
            new int[,] { { -1, -1, 1 },
                         { -1, -2, 1 },
                         { 1, 1, 1 } };


        /// <summary>
        /// Sobel family: the centre is 0 and the ring weights are 0, ±1 and ±2, summing to zero.
        /// sobel n+4 is sobel n with every sign flipped; for example, sobel7 is sobel3 negated and
        /// sobel5 is sobel1 negated.
        /// </summary>
        int[,] sobel3 =
            new int[,] { {-1, 0, 1},
					         {-2, 0, 2},
					         {-1, 0, 1}};

        int[,] sobel4 =
            new int[,] { {0, 1, 2},
					         {-1, 0, 1},
					         {-2, -1, 0}};

        int[,] sobel5 =
            new int[,] { { 1, 2, 1},
					         { 0, 0, 0},
					         {-1, -2, -1}};

        int[,] sobel6 =
            new int[,] { {2, 1, 0},
					         {1, 0, -1},
					         {0, -1, -2}};

        int[,] sobel7 =
            new int[,] { { 1, 0, -1},
					         { 2, 0, -2},
					         { 1, 0, -1}};

        int[,] sobel8 =
            new int[,] { {0, -1, -2},
							       {1, 0, -1},
							       {2, 1, 0}};


        int[,] sobel1 =
            new int[,] { {-1, -2, -1},
							       { 0, 0, 0},
							       { 1, 2, 1}};


        int[,] sobel2 =
            new int[,] { {-2, -1, 0},
							       {-1, 0, 1},
							       {0, 1, 2}};


        /// <summary>
        /// Kirsch family: three neighbouring ring cells weigh 5, the other five weigh -3, and the
        /// centre is 0. That gives 3×5 - 5×3 = 0, so these weights also sum to zero. Moving the run
        /// of 5s one cell round the ring gives the next mask.
        /// </summary>
        int[,] kirsch3 =
            new int[,] { {-3, -3, 5},
							       {-3, 0, 5},
							       {-3, -3, 5}};


        int[,] kirsch4 =
            new int[,] { {-3, 5, 5},
							       {-3, 0, 5},
							       {-3, -3, -3}};


        int[,] kirsch5 =
            new int[,] { { 5, 5, 5},
							       {-3, 0, -3},
							       {-3, -3, -3}};


        int[,] kirsch6 =
            new int[,] { {5, 5, -3},
							       {5, 0, -3},
							       {-3, -3, -3}};

        int[,] kirsch7 =
            new int[,] { {5, -3, -3},
							       {5, 0, -3},
							       {5, -3, -3}};

        int[,] kirsch8 =
            new int[,] { {-3, -3, -3},
							       {5, 0, -3},
							       {5, 5, -3}};


        int[,] kirsch1 =
            new int[,] { {-3, -3, -3},
							       {-3, 0, -3},
							       {5, 5, 5}};


        int[,] kirsch2 =
            new int[,] { {-3, -3, -3},
							       {-3, 0, 5},
							       {-3, 5, 5}};


        // Robinson mask
        int[,] robinson3 =
            new int[,] { { -1, 0, 1 },
							     { -1, 0, 1 },
							     { -1, 0, 1 }
            };


        /// <summary>
        /// Robinson masks have the same sign layout as the Sobel mask with the same number, but
        /// every weight is ±1 or 0. As with Sobel, robinson n+4 is robinson n negated; for example,
        /// robinson8 is robinson4 with all signs flipped.
        /// </summary>
        int[,] robinson4 =
            new int[,] { { 0, 1, 1 },
							     { -1, 0, 1 },
							     { -1, -1, 0 }
            };

        int[,] robinson5 =
            new int[,] { { 1, 1, 1 },
							     { 0, 0, 0 },
							     { -1, -1, -1 }
            };


        int[,] robinson6 =
            new int[,] { { 1, 1, 0 },
							     { 1, 0, -1 },
							     { 0, -1, -1 }
            };


        int[,] robinson7 =
            new int[,] { { 1, 0, -1 },
							     { 1, 0, -1 },
							     { 1, 0, -1 }
            };


        int[,] robinson8 =
            new int[,] { { 0, -1, -1 },
							     { 1, 0, -1 },
							     { 1, 1, 0 }
            };


        int[,] robinson1 =
            new int[,] { { -1, -1, -1 },
							     { 0, 0, 0 },
							     { 1, 1, 1 }
            };


        int[,] robinson2 =
            new int[,] { { -1, -1, 0 },
							     { -1, 0, 1 },
							     { 0, 1, 1 }
            };




        /// <summary>
        /// Runs in place with kertype 0 (Prewitt), coloured true, scale 1.0 and offset 0, so the
        /// grey written is the strongest Prewitt response capped at 255. Returns the same instance
        /// it was given, not a copy.
        /// </summary>
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            // Width and height come from the bitmap being changed, so the loops span its full
            // interior.
            Apply_Compass(_bitmap, _bitmap.Width, _bitmap.Height, 0, true, 1.0f, 0);

            return _bitmap;
        }


        /// <summary>
        /// kertype 0, 1, 2 or 3 selects Prewitt, Sobel, Kirsch or Robinson. Any other value matches
        /// none of the eight branch tests, so the bitmap is left unchanged, though the clone is
        /// still made and disposed. coloured chooses named System.Drawing colours or fixed ARGB
        /// integers for the markers. scale and offset map the strongest response to a grey level.
        /// </summary>
        private void Apply_Compass(
			UnsafeBitmap _bitmap,
			int width,
			int height,
			int kertype,
			bool coloured,
			float scale,
			int offset)
        {

            // This is the caller's bitmap itself: every SetPixel below changes it directly, and
            // Execute returns this same object.
            UnsafeBitmap destBmp1 = _bitmap;
            // Every ApplyConvolution call below reads from this clone, while every SetPixel
            // targets destBmp1. The clone is disposed only after the chosen branch finishes.
            UnsafeBitmap bmp24 = (UnsafeBitmap)_bitmap.Clone();

            // Stored in fields so the loop bounds below use these values.
            d_w = width;
            d_h = height;

            int MaxOut = 0;
            // grayscale holds the running maximum response for the current pixel and, after
            // scaling, the grey level that is written. myOut holds the latest single-mask
            // response.
            int grayscale = 0;
            int myOut = 0;
            grayscale = 0;


            // Each branch test pairs one kertype with one coloured value, so at most one of the
            // eight loops runs in a call. This branch is Prewitt with ARGB markers.
            if (kertype == (int)0 && coloured == false)
            {
                // x runs from 1 to d_w-2 and y from 1 to d_h-2, which skips a one-pixel frame. A
                // 5×4 bitmap gives x = 1..3 and y = 1..2; a bitmap 2 or fewer pixels wide or high
                // gives no iterations at all.
                for (int x = 1; x < d_w - (int)1; x++)
                {
                    // Columns are the outer loop and rows the inner one, so each column is walked
                    // top to bottom before the scan moves right.
                    for (int y = 1; y < d_h - (int)1; y++)
                    {
                        // An exception for this pixel is dropped and the loop goes on to the next
                        // y, and any writes already made for the pixel stay. Only the two Prewitt
                        // branches wrap the body this way; in the Sobel, Kirsch and Robinson
                        // branches an exception leaves the method.
                        try
                        {
                            // Starting each pixel at 0 means only positive responses count. If all
                            // eight masks give 0 or less, no marker is written and the grey is
                            // just the offset clamped to 0..255 (0 for Execute).
                            grayscale = 0;
                            // The mask is wrapped in a new ConvolutionMatrixCustom and
                            // CNewImageFilters on every call, so each pixel costs eight such
                            // pairs. The clone is sampled at (x-1, y-1), one column left and one
                            // row up from x and y.
                            myOut = new CNewImageFilters(new ConvolutionMatrixCustom(prewitt1)).ApplyConvolution(bmp24, x - 1, y - 1);
                            // The strict > keeps the earlier mask on a tie. If prewitt1 and
                            // prewitt2 both give 40, grayscale stays 40 from prewitt1 and the
                            // prewitt2 step writes nothing.
                            if (myOut > grayscale)
                            {
                                grayscale = myOut;
                                // Marker for a new maximum, written at (x, y-1) in this branch.
                                // Any later new maximum and the final grey write go to the same
                                // pixel.
                                destBmp1.SetPixel(x, y - 1, System.Drawing.Color.FromArgb(-16777216)); //-16777216
                            }
                            myOut = new CNewImageFilters(new ConvolutionMatrixCustom(prewitt2)).ApplyConvolution(bmp24, x - 1, y - 1);
                            if (myOut > grayscale)
                            {
                                grayscale = myOut;
                                destBmp1.SetPixel(x, y - 1, System.Drawing.Color.FromArgb(-14408668)); //-14408668
                            }
                            myOut = new CNewImageFilters(new ConvolutionMatrixCustom(prewitt3)).ApplyConvolution(bmp24, x - 1, y - 1);
                            if (myOut > grayscale)
                            {
                                grayscale = myOut;
                                destBmp1.SetPixel(x, y - 1, System.Drawing.Color.FromArgb(-12040120)); //-12040120
                            }
                            myOut = new CNewImageFilters(new ConvolutionMatrixCustom(prewitt4)).ApplyConvolution(bmp24, x - 1, y - 1);
                            if (myOut > grayscale)
                            {
                                grayscale = myOut;
                                destBmp1.SetPixel(x, y - 1, System.Drawing.Color.FromArgb(-9671572)); //-9671572
                            }
                            myOut = new CNewImageFilters(new ConvolutionMatrixCustom(prewitt5)).ApplyConvolution(bmp24, x - 1, y - 1);
                            if (myOut > grayscale)
                            {
                                grayscale = myOut;
                                destBmp1.SetPixel(x, y - 1, System.Drawing.Color.FromArgb(-7303024)); //-7303024
                            }
                            myOut = new CNewImageFilters(new ConvolutionMatrixCustom(prewitt6)).ApplyConvolution(bmp24, x - 1, y - 1);
                            if (myOut > grayscale)
                            {
                                grayscale = myOut;
                                destBmp1.SetPixel(x, y - 1, System.Drawing.Color.FromArgb(-4934476)); //-4934476
                            }
                            myOut = new CNewImageFilters(new ConvolutionMatrixCustom(prewitt7)).ApplyConvolution(bmp24, x - 1, y - 1);
                            if (myOut > grayscale)
                            {
                                grayscale = myOut;
                                destBmp1.SetPixel(x, y - 1, System.Drawing.Color.FromArgb(-2565928)); //-2565928
                            }
                            myOut = new CNewImageFilters(new ConvolutionMatrixCustom(prewitt8)).ApplyConvolution(bmp24, x - 1, y - 1);
                            if (myOut > grayscale)
                            {
                                grayscale = myOut;
                                destBmp1.SetPixel(x, y - 1, System.Drawing.Color.FromArgb(-16974596)); //-16974596
                            }

                            // Scale, truncate toward zero, then add the offset. With scale 0.5 and
                            // offset 10, a maximum of 101 gives 10 + (int)50.5 = 60. With
                            // Execute's 1.0 and 0, the maximum passes through unchanged.
                            grayscale = (int)(offset + (int)(grayscale * scale));
                            // Clamping to 0..255 keeps the shifts below inside their own byte.
                            // Unclamped, 300 << 8 would reach into the red bits. A maximum of 300
                            // becomes 255, and offset -20 on a maximum of 5 becomes 0.
                            if (grayscale > (int)255) { grayscale = (int)255; }
                            if (grayscale < (int)0) { grayscale = (int)0; }
                            // The clamped value is shifted into bits 16, 8 and 0 and ORed with the
                            // constant, so red, green and blue are equal; 128 gives 128<<16 |
                            // 128<<8 | 128. This is the last write to the pixel, so it replaces
                            // any marker written above.
                            destBmp1.SetPixel(x, y - 1, System.Drawing.Color.FromArgb(-16777216 | (grayscale << 16) | (grayscale << 8) | grayscale)); //grayscale 

                        }
                        catch
                        {

                        }
                    }
                }
            }
            // The branch Execute selects: Prewitt masks with named colours, written at (x, y)
            // rather than (x, y-1). The colour order Black, Blue, Green, Orange, Red, White,
            // Yellow, Magenta follows masks 1 to 8, and the other coloured branches use the same
            // order.
            if (kertype == (int)0 && coloured == true)
            {

                for (int x = 1; x < d_w - (int)1; x++)
                {
                    for (int y = 1; y < d_h - (int)1; y++)
                    {
                        try
                        {
                            grayscale = 0;

                            // Only the mask changes between the eight steps; every step samples
                            // bmp24 at the same (x-1, y-1).
                            myOut = new CNewImageFilters(new ConvolutionMatrixCustom(prewitt1)).ApplyConvolution(bmp24, x - 1, y - 1);
                            if (myOut > grayscale)
                            {
                                grayscale = myOut;
                                destBmp1.SetPixel(x, y, System.Drawing.Color.Black);
                            }
                            myOut = new CNewImageFilters(new ConvolutionMatrixCustom(prewitt2)).ApplyConvolution(bmp24, x - 1, y - 1);
                            if (myOut > grayscale)
                            {
                                grayscale = myOut;
                                destBmp1.SetPixel(x, y, System.Drawing.Color.Blue);
                            }
                            myOut = new CNewImageFilters(new ConvolutionMatrixCustom(prewitt3)).ApplyConvolution(bmp24, x - 1, y - 1);
                            if (myOut > grayscale)
                            {
                                grayscale = myOut;
                                destBmp1.SetPixel(x, y, System.Drawing.Color.Green);
                            }
                            myOut = new CNewImageFilters(new ConvolutionMatrixCustom(prewitt4)).ApplyConvolution(bmp24, x - 1, y - 1);
                            if (myOut > grayscale)
                            {
                                grayscale = myOut;
                                destBmp1.SetPixel(x, y, System.Drawing.Color.Orange);
                            }
                            myOut = new CNewImageFilters(new ConvolutionMatrixCustom(prewitt5)).ApplyConvolution(bmp24, x - 1, y - 1);
                            if (myOut > grayscale)
                            {
                                grayscale = myOut;
                                destBmp1.SetPixel(x, y, System.Drawing.Color.Red);
                            }
                            myOut = new CNewImageFilters(new ConvolutionMatrixCustom(prewitt6)).ApplyConvolution(bmp24, x - 1, y - 1);
                            if (myOut > grayscale)
                            {
                                grayscale = myOut;
                                destBmp1.SetPixel(x, y, System.Drawing.Color.White);
                            }
                            myOut = new CNewImageFilters(new ConvolutionMatrixCustom(prewitt7)).ApplyConvolution(bmp24, x - 1, y - 1);
                            if (myOut > grayscale)
                            {
                                grayscale = myOut;
                                destBmp1.SetPixel(x, y, System.Drawing.Color.Yellow);
                            }
                            myOut = new CNewImageFilters(new ConvolutionMatrixCustom(prewitt8)).ApplyConvolution(bmp24, x - 1, y - 1);
                            if (myOut > grayscale)
                            {
                                grayscale = myOut;
                                destBmp1.SetPixel(x, y, System.Drawing.Color.Magenta);
                            }

                            grayscale = (int)(offset + (int)(grayscale * scale));
                            if (grayscale > (int)255) { grayscale = (int)255; }
                            if (grayscale < (int)0) { grayscale = (int)0; }
                            // For Execute's call, with scale 1.0 and offset 0, this is the largest
                            // Prewitt response capped at 255, written at (x, y) after every marker
                            // for the pixel.
                            destBmp1.SetPixel(x, y, System.Drawing.Color.FromArgb(-16777216 | (grayscale << 16) | (grayscale << 8) | grayscale)); //grayscale

                        }
                        catch
                        {

                        }
                    }
                }

            }

            // Sobel masks with ARGB markers. The steps match the Prewitt grey branch except for
            // the mask set and the last marker constant, and there is no try/catch.
            if (kertype == (int)1 && coloured == false)
            {

                for (int x = 1; x < d_w - (int)1; x++)
                {
                    for (int y = 1; y < d_h - (int)1; y++)
                    {

                        // Reset for each pixel, so one pixel's maximum never carries over into the
                        // next.
                        grayscale = 0;

                        myOut = new CNewImageFilters(new ConvolutionMatrixCustom(sobel1)).ApplyConvolution(bmp24, x - 1, y - 1);
                        if (myOut > grayscale)
                        {
                            grayscale = myOut;
                            destBmp1.SetPixel(x, y - 1, System.Drawing.Color.FromArgb(-16777216)); //-16777216
                        }
                        myOut = new CNewImageFilters(new ConvolutionMatrixCustom(sobel2)).ApplyConvolution(bmp24, x - 1, y - 1);
                        if (myOut > grayscale)
                        {
                            grayscale = myOut;
                            destBmp1.SetPixel(x, y - 1, System.Drawing.Color.FromArgb(-14408668)); //-14408668
                        }
                        // sobel3 is tried third because of its number, although it is the first
                        // Sobel field declared.
                        myOut = new CNewImageFilters(new ConvolutionMatrixCustom(sobel3)).ApplyConvolution(bmp24, x - 1, y - 1);
                        if (myOut > grayscale)
                        {
                            grayscale = myOut;
                            destBmp1.SetPixel(x, y - 1, System.Drawing.Color.FromArgb(-12040120)); //-12040120
                        }
                        myOut = new CNewImageFilters(new ConvolutionMatrixCustom(sobel4)).ApplyConvolution(bmp24, x - 1, y - 1);
                        if (myOut > grayscale)
                        {
                            grayscale = myOut;
                            destBmp1.SetPixel(x, y - 1, System.Drawing.Color.FromArgb(-9671572)); //-9671572
                        }
                        myOut = new CNewImageFilters(new ConvolutionMatrixCustom(sobel5)).ApplyConvolution(bmp24, x - 1, y - 1);
                        if (myOut > grayscale)
                        {
                            grayscale = myOut;
                            destBmp1.SetPixel(x, y - 1, System.Drawing.Color.FromArgb(-7303024)); //-7303024
                        }
                        myOut = new CNewImageFilters(new ConvolutionMatrixCustom(sobel6)).ApplyConvolution(bmp24, x - 1, y - 1);
                        if (myOut > grayscale)
                        {
                            grayscale = myOut;
                            destBmp1.SetPixel(x, y - 1, System.Drawing.Color.FromArgb(-4934476)); //-4934476
                        }
                        myOut = new CNewImageFilters(new ConvolutionMatrixCustom(sobel7)).ApplyConvolution(bmp24, x - 1, y - 1);
                        if (myOut > grayscale)
                        {
                            grayscale = myOut;
                            destBmp1.SetPixel(x, y - 1, System.Drawing.Color.FromArgb(-2565928)); //-2565928
                        }
                        myOut = new CNewImageFilters(new ConvolutionMatrixCustom(sobel8)).ApplyConvolution(bmp24, x - 1, y - 1);
                        if (myOut > grayscale)
                        {
                            grayscale = myOut;
                            destBmp1.SetPixel(x, y - 1, System.Drawing.Color.FromArgb(-197380)); //-197380
                        }

                        // The same scale, truncate and offset step as in the Prewitt branch. It
                        // runs once per pixel, after all eight masks.
                        grayscale = (int)(offset + (int)(grayscale * scale));
                        if (grayscale > (int)255) { grayscale = (int)255; }
                        if (grayscale < (int)0) { grayscale = (int)0; }
                        // Writes go to row y-1, so with y = 1..d_h-2 the rows written are
                        // 0..d_h-3. A height of 4 writes rows 0 and 1.
                        destBmp1.SetPixel(x, y - 1, System.Drawing.Color.FromArgb(-16777216 | (grayscale << 16) | (grayscale << 8) | grayscale)); //grayscale

                    }
                }

            }
            // Sobel masks with named colours. Unlike the coloured Prewitt branch, both the markers
            // and the grey go to (x, y-1).
            if (kertype == (int)1 && coloured == true)
            {
                for (int x = 1; x < d_w - (int)1; x++)
                {
                    for (int y = 1; y < d_h - (int)1; y++)
                    {

                        grayscale = 0;

                        myOut = new CNewImageFilters(new ConvolutionMatrixCustom(sobel1)).ApplyConvolution(bmp24, x - 1, y - 1);
                        if (myOut > grayscale)
                        {
                            grayscale = myOut;
                            destBmp1.SetPixel(x, y - 1, System.Drawing.Color.Black);
                        }
                        myOut = new CNewImageFilters(new ConvolutionMatrixCustom(sobel2)).ApplyConvolution(bmp24, x - 1, y - 1);
                        if (myOut > grayscale)
                        {
                            grayscale = myOut;
                            destBmp1.SetPixel(x, y - 1, System.Drawing.Color.Blue);
                        }
                        myOut = new CNewImageFilters(new ConvolutionMatrixCustom(sobel3)).ApplyConvolution(bmp24, x - 1, y - 1);
                        if (myOut > grayscale)
                        {
                            grayscale = myOut;
                            destBmp1.SetPixel(x, y - 1, System.Drawing.Color.Green);
                        }
                        myOut = new CNewImageFilters(new ConvolutionMatrixCustom(sobel4)).ApplyConvolution(bmp24, x - 1, y - 1);
                        if (myOut > grayscale)
                        {
                            grayscale = myOut;
                            destBmp1.SetPixel(x, y - 1, System.Drawing.Color.Orange);
                        }
                        myOut = new CNewImageFilters(new ConvolutionMatrixCustom(sobel5)).ApplyConvolution(bmp24, x - 1, y - 1);
                        if (myOut > grayscale)
                        {
                            grayscale = myOut;
                            destBmp1.SetPixel(x, y - 1, System.Drawing.Color.Red);
                        }
                        myOut = new CNewImageFilters(new ConvolutionMatrixCustom(sobel6)).ApplyConvolution(bmp24, x - 1, y - 1);
                        if (myOut > grayscale)
                        {
                            grayscale = myOut;
                            destBmp1.SetPixel(x, y - 1, System.Drawing.Color.White);
                        }
                        myOut = new CNewImageFilters(new ConvolutionMatrixCustom(sobel7)).ApplyConvolution(bmp24, x - 1, y - 1);
                        if (myOut > grayscale)
                        {
                            grayscale = myOut;
                            destBmp1.SetPixel(x, y - 1, System.Drawing.Color.Yellow);
                        }
                        myOut = new CNewImageFilters(new ConvolutionMatrixCustom(sobel8)).ApplyConvolution(bmp24, x - 1, y - 1);
                        if (myOut > grayscale)
                        {
                            grayscale = myOut;
                            destBmp1.SetPixel(x, y - 1, System.Drawing.Color.Magenta);
                        }

                        grayscale = (int)(offset + (int)(grayscale * scale));
                        if (grayscale > (int)255) { grayscale = (int)255; }
                        if (grayscale < (int)0) { grayscale = (int)0; }
                        // The final grey write for the pixel, again following all eight possible
                        // marker writes.
                        destBmp1.SetPixel(x, y - 1, System.Drawing.Color.FromArgb(-16777216 | (grayscale << 16) | (grayscale << 8) | grayscale)); //grayscale

                    }
                }
            }

            // Kirsch masks with ARGB markers. Its eight marker constants are the same as in the
            // Sobel grey branch, and it writes at (x, y-1).
            if (kertype == (int)2 && coloured == false)
            {
                for (int x = 1; x < d_w - (int)1; x++)
                {
                    for (int y = 1; y < d_h - (int)1; y++)
                    {

                        grayscale = 0;

                        // Kirsch masks are tried in the order kirsch1 to kirsch8, although kirsch3
                        // is declared first.
                        myOut = new CNewImageFilters(new ConvolutionMatrixCustom(kirsch1)).ApplyConvolution(bmp24, x - 1, y - 1);
                        if (myOut > grayscale)
                        {
                            grayscale = myOut;
                            destBmp1.SetPixel(x, y - 1, System.Drawing.Color.FromArgb(-16777216)); //-16777216
                        }
                        myOut = new CNewImageFilters(new ConvolutionMatrixCustom(kirsch2)).ApplyConvolution(bmp24, x - 1, y - 1);
                        if (myOut > grayscale)
                        {
                            grayscale = myOut;
                            destBmp1.SetPixel(x, y - 1, System.Drawing.Color.FromArgb(-14408668)); //-14408668
                        }
                        myOut = new CNewImageFilters(new ConvolutionMatrixCustom(kirsch3)).ApplyConvolution(bmp24, x - 1, y - 1);
                        if (myOut > grayscale)
                        {
                            grayscale = myOut;
                            destBmp1.SetPixel(x, y - 1, System.Drawing.Color.FromArgb(-12040120)); //-12040120
                        }
                        myOut = new CNewImageFilters(new ConvolutionMatrixCustom(kirsch4)).ApplyConvolution(bmp24, x - 1, y - 1);
                        if (myOut > grayscale)
                        {
                            grayscale = myOut;
                            destBmp1.SetPixel(x, y - 1, System.Drawing.Color.FromArgb(-9671572)); //-9671572
                        }
                        myOut = new CNewImageFilters(new ConvolutionMatrixCustom(kirsch5)).ApplyConvolution(bmp24, x - 1, y - 1);
                        if (myOut > grayscale)
                        {
                            grayscale = myOut;
                            destBmp1.SetPixel(x, y - 1, System.Drawing.Color.FromArgb(-7303024)); //-7303024
                        }
                        myOut = new CNewImageFilters(new ConvolutionMatrixCustom(kirsch6)).ApplyConvolution(bmp24, x - 1, y - 1);
                        if (myOut > grayscale)
                        {
                            grayscale = myOut;
                            destBmp1.SetPixel(x, y - 1, System.Drawing.Color.FromArgb(-4934476)); //-4934476
                        }
                        myOut = new CNewImageFilters(new ConvolutionMatrixCustom(kirsch7)).ApplyConvolution(bmp24, x - 1, y - 1);
                        if (myOut > grayscale)
                        {
                            grayscale = myOut;
                            destBmp1.SetPixel(x, y - 1, System.Drawing.Color.FromArgb(-2565928)); //-2565928
                        }
                        myOut = new CNewImageFilters(new ConvolutionMatrixCustom(kirsch8)).ApplyConvolution(bmp24, x - 1, y - 1);
                        if (myOut > grayscale)
                        {
                            grayscale = myOut;
                            destBmp1.SetPixel(x, y - 1, System.Drawing.Color.FromArgb(-197380)); //-197380
                        }

                        // The scale, offset and clamp steps are the same for every family; only
                        // the masks feeding grayscale differ.
                        grayscale = (int)(offset + (int)(grayscale * scale));
                        if (grayscale > (int)255) { grayscale = (int)255; }
                        if (grayscale < (int)0) { grayscale = (int)0; }
                        destBmp1.SetPixel(x, y - 1, System.Drawing.Color.FromArgb(-16777216 | (grayscale << 16) | (grayscale << 8) | grayscale)); //grayscale
                    }
                }
            }
            // Kirsch masks with named colours, written at (x, y-1) in the same colour order as the
            // other coloured branches.
            if (kertype == (int)2 && coloured == true)
            {
                for (int x = 1; x < d_w - (int)1; x++)
                {
                    for (int y = 1; y < d_h - (int)1; y++)
                    {

                        grayscale = 0;

                        myOut = new CNewImageFilters(new ConvolutionMatrixCustom(kirsch1)).ApplyConvolution(bmp24, x - 1, y - 1);
                        if (myOut > grayscale)
                        {
                            grayscale = myOut;
                            destBmp1.SetPixel(x, y - 1, System.Drawing.Color.Black);
                        }
                        myOut = new CNewImageFilters(new ConvolutionMatrixCustom(kirsch2)).ApplyConvolution(bmp24, x - 1, y - 1);
                        if (myOut > grayscale)
                        {
                            grayscale = myOut;
                            destBmp1.SetPixel(x, y - 1, System.Drawing.Color.Blue);
                        }
                        myOut = new CNewImageFilters(new ConvolutionMatrixCustom(kirsch3)).ApplyConvolution(bmp24, x - 1, y - 1);
                        if (myOut > grayscale)
                        {
                            grayscale = myOut;
                            destBmp1.SetPixel(x, y - 1, System.Drawing.Color.Green);
                        }
                        myOut = new CNewImageFilters(new ConvolutionMatrixCustom(kirsch4)).ApplyConvolution(bmp24, x - 1, y - 1);
                        if (myOut > grayscale)
                        {
                            grayscale = myOut;
                            destBmp1.SetPixel(x, y - 1, System.Drawing.Color.Orange);
                        }
                        myOut = new CNewImageFilters(new ConvolutionMatrixCustom(kirsch5)).ApplyConvolution(bmp24, x - 1, y - 1);
                        if (myOut > grayscale)
                        {
                            grayscale = myOut;
                            destBmp1.SetPixel(x, y - 1, System.Drawing.Color.Red);
                        }
                        myOut = new CNewImageFilters(new ConvolutionMatrixCustom(kirsch6)).ApplyConvolution(bmp24, x - 1, y - 1);
                        if (myOut > grayscale)
                        {
                            grayscale = myOut;
                            destBmp1.SetPixel(x, y - 1, System.Drawing.Color.White);
                        }
                        myOut = new CNewImageFilters(new ConvolutionMatrixCustom(kirsch7)).ApplyConvolution(bmp24, x - 1, y - 1);
                        if (myOut > grayscale)
                        {
                            grayscale = myOut;
                            destBmp1.SetPixel(x, y - 1, System.Drawing.Color.Yellow);
                        }
                        myOut = new CNewImageFilters(new ConvolutionMatrixCustom(kirsch8)).ApplyConvolution(bmp24, x - 1, y - 1);
                        if (myOut > grayscale)
                        {
                            grayscale = myOut;
                            destBmp1.SetPixel(x, y - 1, System.Drawing.Color.Magenta);
                        }

                        grayscale = (int)(offset + (int)(grayscale * scale));
                        if (grayscale > (int)255) { grayscale = (int)255; }
                        if (grayscale < (int)0) { grayscale = (int)0; }
                        destBmp1.SetPixel(x, y - 1, System.Drawing.Color.FromArgb(-16777216 | (grayscale << 16) | (grayscale << 8) | grayscale)); //grayscale
                    }
                }
            }

            // Robinson masks with ARGB markers. It uses the same constants and the same (x, y-1)
            // target as the Sobel and Kirsch grey branches.
            if (kertype == (int)3 && coloured == false)
            {
                for (int x = 1; x < d_w - (int)1; x++)
                {
                    for (int y = 1; y < d_h - (int)1; y++)
                    {

                        grayscale = 0;

                        // robinson1 comes first in the trial order, even though the fields are
                        // declared from robinson3 on.
                        myOut = new CNewImageFilters(new ConvolutionMatrixCustom(robinson1)).ApplyConvolution(bmp24, x - 1, y - 1);
                        if (myOut > grayscale)
                        {
                            grayscale = myOut;
                            destBmp1.SetPixel(x, y - 1, System.Drawing.Color.FromArgb(-16777216));
                        }
                        myOut = new CNewImageFilters(new ConvolutionMatrixCustom(robinson2)).ApplyConvolution(bmp24, x - 1, y - 1);
                        if (myOut > grayscale)
                        {
                            grayscale = myOut;
                            destBmp1.SetPixel(x, y - 1, System.Drawing.Color.FromArgb(-14408668));
                        }
                        myOut = new CNewImageFilters(new ConvolutionMatrixCustom(robinson3)).ApplyConvolution(bmp24, x - 1, y - 1);
                        if (myOut > grayscale)
                        {
                            grayscale = myOut;
                            destBmp1.SetPixel(x, y - 1, System.Drawing.Color.FromArgb(-12040120));
                        }
                        myOut = new CNewImageFilters(new ConvolutionMatrixCustom(robinson4)).ApplyConvolution(bmp24, x - 1, y - 1);
                        if (myOut > grayscale)
                        {
                            grayscale = myOut;
                            destBmp1.SetPixel(x, y - 1, System.Drawing.Color.FromArgb(-9671572));
                        }
                        myOut = new CNewImageFilters(new ConvolutionMatrixCustom(robinson5)).ApplyConvolution(bmp24, x - 1, y - 1);
                        if (myOut > grayscale)
                        {
                            grayscale = myOut;
                            destBmp1.SetPixel(x, y - 1, System.Drawing.Color.FromArgb(-7303024));
                        }
                        myOut = new CNewImageFilters(new ConvolutionMatrixCustom(robinson6)).ApplyConvolution(bmp24, x - 1, y - 1);
                        if (myOut > grayscale)
                        {
                            grayscale = myOut;
                            destBmp1.SetPixel(x, y - 1, System.Drawing.Color.FromArgb(-4934476));
                        }
                        myOut = new CNewImageFilters(new ConvolutionMatrixCustom(robinson7)).ApplyConvolution(bmp24, x - 1, y - 1);
                        if (myOut > grayscale)
                        {
                            grayscale = myOut;
                            destBmp1.SetPixel(x, y - 1, System.Drawing.Color.FromArgb(-2565928));
                        }
                        myOut = new CNewImageFilters(new ConvolutionMatrixCustom(robinson8)).ApplyConvolution(bmp24, x - 1, y - 1);
                        if (myOut > grayscale)
                        {
                            grayscale = myOut;
                            destBmp1.SetPixel(x, y - 1, System.Drawing.Color.FromArgb(-197380));
                        }

                        grayscale = (int)(offset + (int)(grayscale * scale));
                        if (grayscale > (int)255) { grayscale = (int)255; }
                        if (grayscale < (int)0) { grayscale = (int)0; }
                        destBmp1.SetPixel(x, y - 1, System.Drawing.Color.FromArgb(-16777216 | (grayscale << 16) | (grayscale << 8) | grayscale)); //grayscale
                    }
                }
            }
            // Robinson masks with named colours, written at (x, y-1).
            if (kertype == (int)3 && coloured == true)
            {
                for (int x = 1; x < d_w - (int)1; x++)
                {
                    for (int y = 1; y < d_h - (int)1; y++)
                    {

                        grayscale = 0;

                        myOut = new CNewImageFilters(new ConvolutionMatrixCustom(robinson1)).ApplyConvolution(bmp24, x - 1, y - 1);
                        if (myOut > grayscale)
                        {
                            grayscale = myOut;
                            destBmp1.SetPixel(x, y - 1, System.Drawing.Color.Black);
                        }
                        myOut = new CNewImageFilters(new ConvolutionMatrixCustom(robinson2)).ApplyConvolution(bmp24, x - 1, y - 1);
                        if (myOut > grayscale)
                        {
                            grayscale = myOut;
                            destBmp1.SetPixel(x, y - 1, System.Drawing.Color.Blue);
                        }
                        myOut = new CNewImageFilters(new ConvolutionMatrixCustom(robinson3)).ApplyConvolution(bmp24, x - 1, y - 1);
                        if (myOut > grayscale)
                        {
                            grayscale = myOut;
                            destBmp1.SetPixel(x, y - 1, System.Drawing.Color.Green);
                        }
                        myOut = new CNewImageFilters(new ConvolutionMatrixCustom(robinson4)).ApplyConvolution(bmp24, x - 1, y - 1);
                        if (myOut > grayscale)
                        {
                            grayscale = myOut;
                            destBmp1.SetPixel(x, y - 1, System.Drawing.Color.Orange);
                        }
                        myOut = new CNewImageFilters(new ConvolutionMatrixCustom(robinson5)).ApplyConvolution(bmp24, x - 1, y - 1);
                        if (myOut > grayscale)
                        {
                            grayscale = myOut;
                            destBmp1.SetPixel(x, y - 1, System.Drawing.Color.Red);
                        }
                        myOut = new CNewImageFilters(new ConvolutionMatrixCustom(robinson6)).ApplyConvolution(bmp24, x - 1, y - 1);
                        if (myOut > grayscale)
                        {
                            grayscale = myOut;
                            destBmp1.SetPixel(x, y - 1, System.Drawing.Color.White);
                        }
                        myOut = new CNewImageFilters(new ConvolutionMatrixCustom(robinson7)).ApplyConvolution(bmp24, x - 1, y - 1);
                        if (myOut > grayscale)
                        {
                            grayscale = myOut;
                            destBmp1.SetPixel(x, y - 1, System.Drawing.Color.Yellow);
                        }
                        myOut = new CNewImageFilters(new ConvolutionMatrixCustom(robinson8)).ApplyConvolution(bmp24, x - 1, y - 1);
                        if (myOut > grayscale)
                        {
                            grayscale = myOut;
                            destBmp1.SetPixel(x, y - 1, System.Drawing.Color.Magenta);
                        }

                        grayscale = (int)(offset + (int)(grayscale * scale));
                        if (grayscale > (int)255) { grayscale = (int)255; }
                        if (grayscale < (int)0) { grayscale = (int)0; }
                        // The grey write closes each pixel in this last branch, just as in the
                        // other seven.
                        destBmp1.SetPixel(x, y - 1, System.Drawing.Color.FromArgb(-16777216 | (grayscale << 16) | (grayscale << 8) | grayscale)); //grayscale
                    }
                }
            }


            // The clone is released once the chosen branch, or none, has run. destBmp1 is left
            // open because it is the caller's bitmap and Execute returns it.
            bmp24.Dispose();

        }


        #region ICloneable Members

        /// <summary>
        /// Builds a copy through the internal constructor. No setting survives between calls, so
        /// the copy produces the same output from Execute.
        /// </summary>
        public override object Clone()
        {
            return new Compass(this);
        }

        #endregion


    }
}
