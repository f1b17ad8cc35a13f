/*
 * Passes its bitmap unchanged to BaseImageFilter.Execute. Clone returns a new instance, as the
 * class holds no state to copy.
 */
namespace LowLevelGraphics.Filter
{
    public class Luminanz : BaseImageFilter
    {
        public Luminanz()
        { }

        internal Luminanz(Luminanz _luminanz)
        { }

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            return base.Execute(_bitmap);
        }

        public override object Clone()
        {
            return new Luminanz(this);
        }
    }
}
