namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// This is a very simple Motion Detection
    /// Return not the original image, but a black white image
    /// The motion is shown as a white blob
    /// </summary>
    public class MotionDetection : BaseImageFilter, ITwoSourceFilter
    {
        #region methods
        /// <summary>
        /// Constructor
        /// </summary>
        public MotionDetection ()
        {
        }

        internal MotionDetection ( MotionDetection _motionDetection )
        {

        }

        /// <summary>
        /// Execute the filter
        /// </summary>
        /// <param name="_bitmap"></param>
        /// <returns></returns>
        public override UnsafeBitmap Execute ( UnsafeBitmap _bitmap )
        {
            // With one source, the frame is compared against its own clone. Both inputs then hold
            // the same pixels.
            return Process ( (UnsafeBitmap) _bitmap.Clone(), _bitmap );
        }

        /// <summary>
        /// Execute the filter
        /// </summary>
        /// <param name="_bitmapFrame"></param>
        /// <param name="_bitmapFrame2"></param>
        /// <returns></returns>
        public UnsafeBitmap Process ( UnsafeBitmap _bitmapFrame, UnsafeBitmap _bitmapFrame2 )
        {
            // Both frames go to SameColorValues, whose result is returned instead of either input.
            return new SameColorValues ( false ).Process ( _bitmapFrame, _bitmapFrame2 );
        }

        /// <summary>
        /// Return a copy of this instance
        /// </summary>
        /// <returns></returns>
        public override object Clone ()
        {
            return new MotionDetection ( this );
        }
        #endregion
    }
}
