/*
 * Runs the base class's Execute on the bitmap and returns the same instance; the class has no
 * state, so Clone just creates a new instance.
 */
namespace LowLevelGraphics.Filter
{
    public class Foerstner : BaseImageFilter
    {
        /// <summary>
        /// default ctor
        /// </summary>
        public Foerstner()
        {
        }

        internal Foerstner(Foerstner _foerstner)
        {
        }

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            base.Execute(_bitmap);
            return _bitmap;
        }

        public override object Clone()
        {
            return new Foerstner(this);
        }
    }
}
