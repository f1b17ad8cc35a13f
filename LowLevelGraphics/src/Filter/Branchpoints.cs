/*
 * Passes the bitmap straight to BaseImageFilter's Execute and returns its result. Clone builds a
 * fresh instance through the internal copy constructor, which copies nothing.
 */
using System;

namespace LowLevelGraphics.Filter {
    public class Branchpoints : BaseImageFilter {
        public Branchpoints() { }
        internal Branchpoints(Branchpoints _branchPoints) { }

        #region IFilter Members

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap) {
            return base.Execute(_bitmap);
        }
        #endregion

        #region ICloneable Members

        public override object Clone() {
            return new Branchpoints(this);
        }
        #endregion
    }
}
