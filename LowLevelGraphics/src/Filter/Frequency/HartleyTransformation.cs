/*
 * HartleyTransformation keeps no fields and inherits Execute from BaseImageFilter unchanged. Its
 * internal copy constructor, used by Clone, has nothing to copy, so cloning is equivalent to
 * constructing anew.
 */
using System;
using UPixel = LowLevelGraphics.Pixel;
using LowLevelGraphics.Extensions;
using LowLevelGraphics.Histograms;
using LowLevelGraphics.ColorSpaces;
using LowLevelGraphics.Drawing;


namespace LowLevelGraphics.Filter.Frequency
{
    public class HartleyTransformation : BaseImageFilter
    {
        #region members
        #endregion
        #region ctor
        public HartleyTransformation() { }
        internal HartleyTransformation(HartleyTransformation _hartleyTransform)
        {

        }
        #endregion


        #region ICloneable Members

        public override object Clone()
        {
            return new HartleyTransformation(this);
        }
        #endregion
    }
}
