/*
 * Forwards the bitmap to BaseImageFilter's Execute and returns its result. Clone returns a new
 * instance made by the empty internal copy constructor.
 */
using System;

namespace LowLevelGraphics.Filter {
    public class Diag : BaseImageFilter {
        public Diag() { }
        internal Diag(Diag _diag) { }

        #region IFilter Members

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap) {
            return base.Execute(_bitmap);
        }
        #endregion

        #region ICloneable Members

        public override object Clone() {
            return new Diag(this);
        }
        #endregion
    }
}
