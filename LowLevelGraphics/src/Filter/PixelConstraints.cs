/*
 * Execute defers entirely to BaseImageFilter.Execute, and Clone creates a new instance through the
 * internal copy constructor, which copies no fields.
 */
namespace LowLevelGraphics.Filter
{
    public class PixelConstraints : BaseImageFilter
    {
        public PixelConstraints()
        { }

        internal PixelConstraints(PixelConstraints _pixelConstraints)
        { }

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            return base.Execute(_bitmap);
        }

        public override object Clone()
        {
            return new PixelConstraints(this);
        }
    }
}
