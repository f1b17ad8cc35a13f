/*
 * Declares no Execute, so running it falls back to BaseImageFilter. Clone returns a new instance
 * from the empty copy constructor.
 */
using System;

namespace LowLevelGraphics.Filter {

    public class imreconstruct : BaseImageFilter {
        public imreconstruct() { }
        internal imreconstruct(imreconstruct _imreconstruct) { }

        #region ICloneable Members

        public override object Clone() {
            return new imreconstruct(this);
        }
        #endregion
    }
}
