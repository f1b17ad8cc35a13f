/*
 * DiscreteWaveletTransform keeps no fields. Its Execute override forwards the bitmap to
 * BaseImageFilter.Execute and returns that result unchanged, so the output depends only on the
 * base class. Clone uses the internal copy constructor, which has no state to transfer, so every
 * clone behaves like a freshly built instance.
 */
using System;
using System.Collections.Generic;
using UPixel = LowLevelGraphics.Pixel;
using LowLevelGraphics.Extensions;
using LowLevelGraphics.Histograms;
using LowLevelGraphics.ColorSpaces;
using LowLevelGraphics.Drawing;


namespace LowLevelGraphics.Filter.Frequency
{
    public class DiscreteWaveletTransform : BaseImageFilter
    {
        #region Members

        #endregion
        #region ctor
        public DiscreteWaveletTransform() { }
        internal DiscreteWaveletTransform(DiscreteWaveletTransform _discreteWaveletTransform)
        {

        }
        #endregion
        #region methods

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            return base.Execute(_bitmap);
        }
        private void transform() { }
        private void itransform() { }
        private void process() { }
        private void resetinput(List<double> input, List<uint> dim) { }
        #endregion
        #region ICloneable Members

        public override object Clone()
        {
            return new DiscreteWaveletTransform(this);
        }
        #endregion
    }
}
