/*
 * LucyRichardsonDeconvolution holds no state and does not override Execute, so applying it runs
 * the inherited BaseImageFilter code. Clone builds a new instance through the internal copy
 * constructor, which has no fields to copy.
 */
using System;
using UPixel = LowLevelGraphics.Pixel;
using LowLevelGraphics.Extensions;
using LowLevelGraphics.Histograms;
using LowLevelGraphics.ColorSpaces;

namespace LowLevelGraphics.Filter
{
    public class LucyRichardsonDeconvolution : BaseImageFilter
    {
        #region members
        #endregion
        #region ctor
        public LucyRichardsonDeconvolution() { }

        internal LucyRichardsonDeconvolution(LucyRichardsonDeconvolution _lucyRichardsonDeconvolution)
        {

        }
        #endregion




        #region ICloneable Members

        public override object Clone()
        {
            return new LucyRichardsonDeconvolution(this);
        }
        #endregion
    }
}
