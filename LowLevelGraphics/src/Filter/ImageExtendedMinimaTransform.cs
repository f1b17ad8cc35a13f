/*
 * Declares no Execute of its own, so running it uses whatever BaseImageFilter provides. Clone
 * returns a new instance from the empty copy constructor.
 */
using System;

namespace LowLevelGraphics.Filter
{

    public class ImageExtendedMinimaTransform : BaseImageFilter
    {
        public ImageExtendedMinimaTransform() { }
        internal ImageExtendedMinimaTransform(ImageExtendedMinimaTransform _imageExtendedMinimaTransform) {}

        #region ICloneable Members

        public override object Clone()
        {
            return new ImageExtendedMinimaTransform(this);
        }
        #endregion
    }
}
