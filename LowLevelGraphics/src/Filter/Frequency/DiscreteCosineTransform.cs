/*
 * DiscreteCosineTransform has no fields and no Execute of its own, so filtering with it uses
 * whatever BaseImageFilter.Execute does. Clone goes through the internal copy constructor, which
 * copies nothing, so every clone equals a freshly constructed instance.
 */
using System;
using UPixel = LowLevelGraphics.Pixel;
using LowLevelGraphics.Extensions;
using LowLevelGraphics.Histograms;
using LowLevelGraphics.ColorSpaces;
using LowLevelGraphics.Drawing;

namespace LowLevelGraphics.Filter.Frequency
{
    public class DiscreteCosineTransform : BaseImageFilter
    {
        #region members
        #endregion
        #region ctor
        public DiscreteCosineTransform() { }
        internal DiscreteCosineTransform(DiscreteCosineTransform _discreteCosineTransform )
        {

        }
        #endregion
        #region methods




        #endregion
        #region ICloneable Members

        public override object Clone()
        {
            return new DiscreteCosineTransform(this);
        }
        #endregion
    }
}
