/*
 * HaarTransformation declares no fields and no methods beyond cloning, so Execute is the one
 * inherited from BaseImageFilter. Clone uses the internal copy constructor, which has nothing to
 * copy.
 */
using System;
using UPixel = LowLevelGraphics.Pixel;
using LowLevelGraphics.Extensions;
using LowLevelGraphics.Histograms;
using LowLevelGraphics.ColorSpaces;
using LowLevelGraphics.Drawing;


namespace LowLevelGraphics.Filter.Frequency
{
    public class HaarTransformation : BaseImageFilter
    {
        #region members
        #endregion
        #region ctor
        public HaarTransformation() { }
        internal HaarTransformation(HaarTransformation _haarTransform)
        {

        }
        #endregion
        #region methods




        #endregion
        #region ICloneable Members

        public override object Clone()
        {
            return new HaarTransformation(this);
        }
        #endregion
    }
}
