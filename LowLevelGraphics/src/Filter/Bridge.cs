/*
 * Hands the bitmap on to BaseImageFilter's Execute and returns whatever that gives. Clone creates
 * a new instance through the internal copy constructor, which copies no state.
 */
using System;

namespace LowLevelGraphics.Filter
{
    public class Bridge : BaseImageFilter
    {
        #region Constructors

        public Bridge() { }

        internal Bridge(Bridge _bridge) { }

        #endregion

        #region IFilter Members
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap) {
            return base.Execute(_bitmap);
        }
        #endregion

        #region ICloneable Members

        public override object Clone() {
            return new Bridge(this);
        }
        #endregion

    }
}
