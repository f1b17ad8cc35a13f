/*
 * Stateless filter: Execute passes the bitmap to BaseImageFilter.Execute and returns its result;
 * Clone uses the internal constructor.
 */
namespace LowLevelGraphics.Filter
{
    public class qtdecomp : BaseImageFilter

    {
        #region Constructor

        public qtdecomp()
        {
        }

        internal qtdecomp(qtdecomp _qtdecomp)
        {
        }

        #endregion

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            return base.Execute(_bitmap);
        }

        public override object Clone()
        {
            return new qtdecomp(this);
        }
    }
}
