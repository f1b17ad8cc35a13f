/*
 * Declares no Execute, so it relies on BaseImageFilter's behaviour. Clone returns a new instance
 * from the empty copy constructor.
 */
using System;

namespace LowLevelGraphics.Filter {

    public class imimposemin : BaseImageFilter {
        public imimposemin() { }
        internal imimposemin(imimposemin _imimposemin) { }
        #region ICloneable Members

        public override object Clone() {
            return new imimposemin(this);
        }
        #endregion
    }
}
