/*
 * Declares no Execute, so running it uses the BaseImageFilter behaviour. Clone builds a new,
 * stateless instance.
 */
using System;

namespace LowLevelGraphics.Filter.Matlabrelated {
    public class imhmin : BaseImageFilter {
        public imhmin() { }
        internal imhmin(imhmin _imhmin) { }

        #region ICloneable Members

        public override object Clone() {
            return new imhmin(this);
        }
        #endregion
    }
}
