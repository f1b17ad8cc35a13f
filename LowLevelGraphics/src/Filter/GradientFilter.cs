/*
 * Image filter whose Execute passes the bitmap straight to BaseImageFilter.Execute; Clone returns
 * a new instance with nothing copied.
 */
namespace LowLevelGraphics.Filter
{
    public class GradientFilter:BaseImageFilter
    {
        public GradientFilter() {}
        internal GradientFilter(GradientFilter _gradientFilter) { }
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            return base.Execute(_bitmap);
        }
        public override object Clone()
        {
            return new GradientFilter(this);
        }
    }
}
