/*
 * Filter with no state of its own: Execute hands the bitmap straight to BaseImageFilter.Execute,
 * and Clone builds a new instance through the internal constructor.
 */
namespace LowLevelGraphics.Filter
{
    public class GeodesicErosion : BaseImageFilter
    {
        #region Constructor

        public GeodesicErosion()
        {
        }

        internal GeodesicErosion(GeodesicErosion _geodesicErosion)
        {
        }

        #endregion

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            return base.Execute(_bitmap);
        }

        public override object Clone()
        {
            return new GeodesicErosion(this);
        }
    }
}
