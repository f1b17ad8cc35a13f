/*
 * Declares a filter with no processing of its own: Execute hands the bitmap straight to the base
 * filter, and Clone builds a fresh instance because the class holds no state to copy.
 */
namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Description of GrassFire.
    /// </summary>
    public class GrassFire : BaseImageFilter
    {
        #region Construction
        public GrassFire()
        {
        }
        #endregion

        #region Only internal
        /// <summary>
        ///
        /// </summary>
        /// <param name="_grassFire"></param>
        internal GrassFire(GrassFire _grassFire) : base()
        {
        }
        #endregion
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            return base.Execute(_bitmap);
        }
        public override object Clone()
        {
            return new GrassFire(this);
        }
    }
}
