/*
 * KarhunenLoeveTransformation declares no fields and no filtering method of its own, so Execute
 * comes unchanged from BaseImageFilter. Clone hands back a new instance built by the internal copy
 * constructor, which has no state to carry over.
 */
using System;
using UPixel = LowLevelGraphics.Pixel;
using LowLevelGraphics.Extensions;
using LowLevelGraphics.Histograms;
using LowLevelGraphics.ColorSpaces;
using LowLevelGraphics.Drawing;


namespace LowLevelGraphics.Filter.Frequency
{
    public class KarhunenLoeveTransformation : BaseImageFilter
    {
        #region members
        #endregion
        #region ctor
        public KarhunenLoeveTransformation() { }
        internal KarhunenLoeveTransformation(KarhunenLoeveTransformation _karhunenLoeveTransformation)
        {

        }


        #endregion
        #region methods
        #endregion
        #region ICloneable Members

        public override object Clone()
        {
            return new KarhunenLoeveTransformation(this);
        }
        #endregion
    }
}
