/*
 * Stateless filter: Execute passes the bitmap to BaseImageFilter.Execute and returns its result;
 * Clone uses the internal constructor.
 */
namespace LowLevelGraphics.Filter.Morphology
{
    public class Pruning : BaseImageFilter
    {
        #region Constructor

        public Pruning()
        {
        }

        internal Pruning(Pruning _pruning)
        {
        }

        #endregion

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            return base.Execute(_bitmap);
        }

        public override object Clone()
        {
            return new Pruning(this);
        }
    }
}
