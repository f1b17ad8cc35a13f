/*
 * Execute returns the given bitmap without reading or changing any pixel; Clone returns a fresh
 * instance, since the class holds no settings.
 */
using LowLevelGraphics.ColorSpaces;

namespace LowLevelGraphics.Filter
{
    public class SegmentClothing : BaseImageFilter
    {

        public SegmentClothing()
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
            return new SegmentClothing();
        }

        #endregion
    }
}
