/*
 * FanBeamTransform stores nothing; its Execute override just returns what BaseImageFilter.Execute
 * produces for the bitmap, so any processing lives in the base class. Clone builds a new instance
 * via the internal copy constructor, which copies no fields.
 */
using System;
using UPixel = LowLevelGraphics.Pixel;
using LowLevelGraphics.Extensions;
using LowLevelGraphics.Histograms;
using LowLevelGraphics.ColorSpaces;
using LowLevelGraphics.Drawing;


namespace LowLevelGraphics.Filter.Frequency
{
    public class FanBeamTransform : BaseImageFilter
    {
        #region members
        #endregion
        #region ctor
        public FanBeamTransform() { }
        internal FanBeamTransform(FanBeamTransform _fanBeamTransform)
        {

        }
        #endregion
        #region methods

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            return base.Execute(_bitmap);
        }



        #endregion
        #region ICloneable Members

        public override object Clone()
        {
            return new FanBeamTransform(this);
        }
        #endregion
    }
}
