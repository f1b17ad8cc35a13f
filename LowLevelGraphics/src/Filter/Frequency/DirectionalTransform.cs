/*
 * DirectionalTransform declares no fields and does not override Execute, so running it gives the
 * inherited BaseImageFilter behaviour. Clone returns a new instance through the internal copy
 * constructor, which has no state to copy.
 */
using System;
using UPixel = LowLevelGraphics.Pixel;
using LowLevelGraphics.Extensions;
using LowLevelGraphics.Histograms;
using LowLevelGraphics.ColorSpaces;
using LowLevelGraphics.Drawing;


namespace LowLevelGraphics.Filter.Frequency
{
    public class DirectionalTransform : BaseImageFilter
    {
        #region members
        #endregion
        #region ctor
        public DirectionalTransform() { }
        internal DirectionalTransform(DirectionalTransform _directionalTransform)
        {

        }
        #endregion
        #region methods




        #endregion
        #region ICloneable Members

        public override object Clone()
        {
            return new DirectionalTransform(this);
        }
        #endregion
    }
}
