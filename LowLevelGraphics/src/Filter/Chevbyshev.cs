/*
 * Chevbyshev holds no state of its own: Execute passes the bitmap straight to
 * BaseImageFilter.Execute and returns that result, and Clone builds a new instance through the
 * internal copy constructor, which has nothing to copy.
 */
using System;
using UPixel = LowLevelGraphics.Pixel;
using LowLevelGraphics.Extensions;
using LowLevelGraphics.Histograms;
using LowLevelGraphics.ColorSpaces;

namespace LowLevelGraphics.Filter
{
    public class Chevbyshev : BaseImageFilter
    {
        #region members
        #endregion
        #region ctor
        public Chevbyshev() { }

        internal Chevbyshev(Chevbyshev _chevvyshev)
        {

        }
        #endregion
        #region methods

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {

            return base.Execute(_bitmap);
        }



        #endregion
        #region ICloneable Members

        public override object Clone()
        {
            return new Chevbyshev(this);
        }
        #endregion
    }
}
