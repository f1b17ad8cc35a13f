namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Class for splitting and merging algorithm
    /// </summary>
    class SplitAndMerge : BaseImageFilter
    {

        /// <summary>
        /// default constructor
        /// </summary>
        public SplitAndMerge()
        {
        }




        /// <summary>
        /// copy constructor
        /// </summary>
        /// <param name="_splitAndMerge">SplitAndMerge</param>
        internal SplitAndMerge(SplitAndMerge _splitAndMerge)
        {

        }


        /// <summary>
        /// Delegates entirely to BaseImageFilter.Execute.
        /// </summary>
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            return base.Execute(_bitmap);
        }

        /// <summary>
        /// creates a deep clone of the object
        /// </summary>
        /// <returns>BaseImageFilter</returns>
        public override object Clone()
        {
            return new SplitAndMerge(this);
        }
    }

}
