/*
 * Applies a 3x3 convolution through Convolution3x3 with a mask that weighs the top two rows +1 and
 * the bottom row -2, and returns the same bitmap.
 */
namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Algorithms: Bottom edge detection
    /// </summary>
    public class BottomEdge : BaseImageFilter
    {
        #region construction
        public BottomEdge() {}
        /// <summary>
        /// Used by Clone; the filter holds no state.
        /// </summary>
        internal BottomEdge(BottomEdge _bottomEdge)
        {
        }
        #endregion
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap bmpRetVal = _bitmap;
            // The nine weights add up to 0: six times 1 plus three times -2.
            CConvMatrix mask = new CConvMatrix() 
            {
                //topleft,  topmid,  topright,
                //midleft,  pixel,   midright,
                //bottomleft, bottomMid, bottomRight
                TopLeft = 1 , TopMid = 1 , TopRight = 1 ,
                MidLeft = 1 , Pixel = 1  , MidRight = 1 ,
                BottomLeft = -2 , BottomMid = -2, BottomRight = -2
            };

            Convolution3x3 convolution = new Convolution3x3(mask);

            convolution.Execute(bmpRetVal);
            return _bitmap;
        }

        public override object Clone()
        {
            return new BottomEdge(this);
        }
    }
}
