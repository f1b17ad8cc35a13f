/*
 * Leaves the image untouched: Execute returns the given bitmap without reading or writing pixels,
 * and Clone uses a copy constructor that copies nothing.
 */
using FourierTools;

namespace LowLevelGraphics.Filter
{
    public class IrisSegmentation : BaseImageFilter
    {
        public IrisSegmentation()
        {
        }

        internal IrisSegmentation(IrisSegmentation _irisSegmentation)
        {
        }

        #region IImageFilter Members

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            return _bitmap;
        }

        #endregion



        #region IImageFilter Members


        public override object Clone()
        {
            return new IrisSegmentation(this);
        }

        #endregion
    }
}
