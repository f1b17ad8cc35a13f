using System;

namespace LowLevelGraphics.Filter
{

    /// <summary>
    /// Execute passes the image straight to the base filter and adds no processing of its own.
    /// </summary>
    public class ImageExtendedMaximaTransform : BaseImageFilter
    {
        public ImageExtendedMaximaTransform() { }
        internal ImageExtendedMaximaTransform(ImageExtendedMaximaTransform _imageExtendedMaximaTransform) { }

        #region IFilter Members

        /// <summary>
        /// Apply the filter on the given image.
        /// </summary>
        /// <param name="_bitmap">The picture you want to process by the filter</param>
        /// <returns>A transformed picture returned from this filter</returns> 
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            return base.Execute(_bitmap);
        }

        #endregion

        #region ICloneable Members

        public override object Clone()
        {
            return new ImageExtendedMaximaTransform(this);
        }
        #endregion
    }
}
