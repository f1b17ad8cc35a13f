/*
 * MultiChannelTransformation has neither fields nor an Execute override; filtering with it gives
 * whatever BaseImageFilter.Execute does. Clone relies on the internal copy constructor, which has
 * nothing to copy, so each clone is interchangeable with a new instance.
 */
using System;
using UPixel = LowLevelGraphics.Pixel;
using LowLevelGraphics.Extensions;
using LowLevelGraphics.Histograms;
using LowLevelGraphics.ColorSpaces;
using LowLevelGraphics.Drawing;


namespace LowLevelGraphics.Filter.Frequency
{
    public class MultiChannelTransformation : BaseImageFilter
    {
        #region members
        #endregion
        #region ctor
        public MultiChannelTransformation() { }
        internal MultiChannelTransformation(MultiChannelTransformation _multiChannelTransform)
        {

        }
        #endregion
        #region methods




        #endregion
        #region ICloneable Members

        public override object Clone()
        {
            return new MultiChannelTransformation(this);
        }
        #endregion
    }
}
