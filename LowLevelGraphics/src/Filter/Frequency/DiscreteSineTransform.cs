/*
 * DiscreteSineTransform carries no state and inherits Execute unchanged from BaseImageFilter. The
 * internal copy constructor used by Clone therefore has nothing to transfer, and a clone behaves
 * exactly like a new instance.
 */
using System;
using UPixel = LowLevelGraphics.Pixel;
using LowLevelGraphics.Extensions;
using LowLevelGraphics.Histograms;
using LowLevelGraphics.ColorSpaces;
using LowLevelGraphics.Drawing;


namespace LowLevelGraphics.Filter.Frequency
{
    public class DiscreteSineTransform : BaseImageFilter
    {
        #region members
        #endregion
        #region ctor
        public DiscreteSineTransform() { }
        internal DiscreteSineTransform(DiscreteSineTransform _discreteSineTransform)
        {

        }
        #endregion


        #region ICloneable Members

        public override object Clone()
        {
            return new DiscreteSineTransform(this);
        }
        #endregion
    }
}
