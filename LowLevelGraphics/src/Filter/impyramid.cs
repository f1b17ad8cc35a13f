/*
 * Stateless filter: Execute passes the bitmap to BaseImageFilter.Execute and returns its result;
 * Clone uses the internal constructor.
 */
namespace LowLevelGraphics.Filter
{
    public class impyramid : BaseImageFilter
    {
        #region Constructor

        public impyramid()
        {
        }

        internal impyramid(impyramid _impyramid)
        {
        }

        #endregion

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            return base.Execute(_bitmap);
        }

        public override object Clone()
        {
            return new impyramid(this);
        }
    }
}
