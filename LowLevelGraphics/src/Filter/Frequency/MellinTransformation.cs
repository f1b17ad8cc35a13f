/*
 * MellinTransformation stores no state and does not override Execute, so the inherited
 * BaseImageFilter implementation runs. Clone creates a new instance through the internal copy
 * constructor, which copies nothing because there are no fields.
 */
using System;
using UPixel = LowLevelGraphics.Pixel;
using LowLevelGraphics.Extensions;
using LowLevelGraphics.Histograms;
using LowLevelGraphics.ColorSpaces;
using LowLevelGraphics.Drawing;


namespace LowLevelGraphics.Filter.Frequency
{
    public class MellinTransformation : BaseImageFilter
    {
        #region members
        #endregion
        #region ctor
        public MellinTransformation() { }
        internal MellinTransformation(MellinTransformation _mellinsTransform)
        {

        }
        #endregion
        #region methods




        #endregion
        #region ICloneable Members

        public override object Clone()
        {
            return new MellinTransformation(this);
        }
        #endregion
    }
}
