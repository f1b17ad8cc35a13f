/*
 * Runs a single 7x7 integer convolution over the image through OwnOptimizedConvolutionInt and
 * returns the same bitmap. The kernel is fixed and there are no settings, so the copy constructor
 * has nothing to copy.
 */
using System;
using LowLevelGraphics;
using LowLevelGraphics.ColorSpaces;
using LowLevelGraphics.Analysis;
using LowLevelGraphics.Histograms;
using LowLevelGraphics.Filter;

namespace LowLevelGraphics.Filter
{
    ///

    /// Convert image to an image with circled and ellipsed structures.
    /// 
    ///

    ///

    public class DotsImage : BaseImageFilter
    {
        ///

        /// Blank image should have a value between 64 and 72...
        /// 
        ///

        private int[,] aKernel = new int[7, 7] { { 0,  0, -21, -21, -21,  0,  0 },
                                                 { 0,-21,  16,  16,  16,-21,  0 },
                                                 { -21, 16,  16,  16,  16,  16,-21 },
                                                 { -21, 16,  16,  16,  16,  16,-21 },
                                                 { -21, 16,  16,  16,  16,  16,-21 },
                                                 { 0,-21,  16,  16,  16,-21,  0 },
                                                 { 0,  0, -21, -21, -21,  0,  0 } };


        public DotsImage()
        {
        }

        internal DotsImage(DotsImage _dotsImage)
        {
        }

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            // The kernel is a centre disc of 16s ringed by -21s, with zero corners. Its 49 weights
            // sum to 0 (-63 + 6 + 3 × 38 + 6 - 63), so a flat region gives a raw weighted sum of
            // zero.
            OwnOptimizedConvolutionInt convolution = new OwnOptimizedConvolutionInt(aKernel);
            // The convolution's return value is ignored, so the result depends on it writing into
            // _bitmap.
            convolution.Execute(_bitmap);

            return _bitmap;
        }

        public override object Clone()
        {
            return new DotsImage(this);
        }
    }

}
