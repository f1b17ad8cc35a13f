/*
 * Passes the bitmap to BaseImageFilter's Execute and returns its result. Clone makes a new
 * instance through the internal copy constructor, which copies nothing.
 */
using System;

namespace LowLevelGraphics.Filter {

    public class stdfilt : BaseImageFilter {
        public stdfilt() { }
        internal stdfilt(stdfilt _stdfilt) { }

        #region IFilter Members

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap) {
            return base.Execute(_bitmap);
        }
        #endregion

        #region ICloneable Members

        public override object Clone() {
            return new stdfilt(this);
        }
        #endregion
    }
}
