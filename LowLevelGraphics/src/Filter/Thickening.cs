/*
 * Execute only calls the base filter's Execute and returns the same bitmap. Clone returns a fresh
 * instance, since the class holds no state.
 */
using System.Drawing.Imaging;

using LowLevelGraphics;

namespace LowLevelGraphics.Filter
{
    public class Thickening : BaseImageFilter
    {
        public Thickening()
        {
        }

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            base.Execute(_bitmap);

            return _bitmap;
        }

        public override object Clone()
        {
            return new Thickening();
        }
    }
}
