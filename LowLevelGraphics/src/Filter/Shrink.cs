namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// This filter defines no Execute of its own, so it runs whatever BaseImageFilter provides.
    /// </summary>
    public class Shrink : BaseImageFilter
    {
        #region methods
        /// <summary>
        /// Constructor
        /// </summary>
        public Shrink ()
        {

        }

        internal Shrink ( Shrink _shrink )
        {

        }

        /// <summary>
        /// Return a copy of this instance
        /// </summary>
        /// <returns></returns>
        public override object Clone ()
        {
            return new Shrink ( this );
        }
        #endregion
    }
}
