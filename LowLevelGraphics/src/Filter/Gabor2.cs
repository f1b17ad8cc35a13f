/*
 * Execute returns the bitmap unchanged without calling the base class; the class has no state, so
 * Clone only creates a new instance.
 */
namespace LowLevelGraphics.Filter
{
    public class Gabor2 : BaseImageFilter
    {
        /// <summary>
        /// default ctor
        /// </summary>
        public Gabor2()
        {
        }

        internal Gabor2(Gabor2 _gabor2)
        {
        }

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            return _bitmap;
        }

        public override object Clone()
        {
            return new Gabor2(this);
        }
    }
}
