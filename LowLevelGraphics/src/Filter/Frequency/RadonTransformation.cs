/*
 * RadonTransformation declares no fields and no Execute override, so the base class implementation
 * handles any bitmap passed to it. Clone returns a new instance via the internal copy constructor,
 * which has no state to copy.
 */
using System;
using UPixel = LowLevelGraphics.Pixel;
using LowLevelGraphics.Extensions;
using LowLevelGraphics.Histograms;
using LowLevelGraphics.ColorSpaces;
using LowLevelGraphics.Drawing;


namespace LowLevelGraphics.Filter.Frequency
{
    public class RadonTransformation : BaseImageFilter
    {
        #region members
        #endregion
        #region ctor
        public RadonTransformation() { }
        internal RadonTransformation(RadonTransformation _radonTransform)
        {

        }
        #endregion
        #region methods




        #endregion
        #region ICloneable Members

        public override object Clone()
        {
            return new RadonTransformation(this);
        }
        #endregion
    }
}
