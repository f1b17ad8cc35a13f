/*
 * HadamardTransformation has no state and leaves Execute to BaseImageFilter, so applying it yields
 * the base class behaviour. Clone returns a new instance through the internal copy constructor;
 * since no fields exist, the copy matches a default instance.
 */
using System;
using UPixel = LowLevelGraphics.Pixel;
using LowLevelGraphics.Extensions;
using LowLevelGraphics.Histograms;
using LowLevelGraphics.ColorSpaces;
using LowLevelGraphics.Drawing;


namespace LowLevelGraphics.Filter.Frequency
{
    public class HadamardTransformation : BaseImageFilter
    {
        #region members
        #endregion
        #region ctor
        public HadamardTransformation() { }
        internal HadamardTransformation(HadamardTransformation _hadamardTransformation)
        {

        }
        #endregion
        #region methods




        #endregion
        #region ICloneable Members

        public override object Clone()
        {
            return new HadamardTransformation(this);
        }
        #endregion
    }
}
