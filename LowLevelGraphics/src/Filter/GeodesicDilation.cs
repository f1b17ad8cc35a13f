/*
 * Filter with no state of its own: Execute hands the bitmap straight to BaseImageFilter.Execute,
 * and Clone builds a new instance through the internal constructor.
 */
namespace LowLevelGraphics.Filter
{
    public class GeodesicDilation : BaseImageFilter
    {
        #region Constructor

        public GeodesicDilation()
        {
        }

        internal GeodesicDilation(GeodesicDilation _geoDesicDilation)
        {
        }

        #endregion

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            return base.Execute(_bitmap);
        }

        public override object Clone()
        {
            return new GeodesicDilation(this);
        }
    }
}
