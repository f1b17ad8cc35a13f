/*
 * Execute hands the bitmap straight to BaseImageFilter.Execute. Clone builds a fresh instance
 * through a copy constructor that copies nothing.
 */
namespace LowLevelGraphics.Filter
{
    public class Ineinanderkopieren : BaseImageFilter
    {
        public Ineinanderkopieren()
        { }

        internal Ineinanderkopieren(Ineinanderkopieren _ineinanderkopieren)
        { }

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            return base.Execute(_bitmap);
        }

        public override object Clone()
        {
            return new Ineinanderkopieren(this);
        }
    }
}
