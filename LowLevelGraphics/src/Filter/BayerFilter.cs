/*
 * Filter whose Execute visits every pixel except a one-pixel border with an empty loop body and
 * returns the input bitmap unchanged; because it does not call the base Execute, the Bitmap
 * property is not updated.
 */
namespace LowLevelGraphics.Filter
{
    public class BayerFilter : BaseImageFilter
    {
        public BayerFilter()
        {
            
        }

        /// <summary>
        /// Copies nothing, since the class has no state of its own; the base constructor still
        /// applies the global ROI.
        /// </summary>
        internal BayerFilter(BayerFilter _bayerFilter)
        {
        }

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap ub = _bitmap;
            for (int y = 1; y < ub.Height - 1; y++)
            {
                for (int x = 1; x < ub.Width - 1; x++)
                {
                }
            }
            return _bitmap;
        }

        public override object Clone()
        {
            return new BayerFilter(this);
        }
    }
}
