using LowLevelGraphics;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Description of edgetaper.
    /// </summary>
    public class edgetaper : BaseImageFilter
    {
        #region Construction
        /// <summary>
        /// The class has no fields and does not override Execute, so it behaves as BaseImageFilter
        /// does. The copy constructor has nothing to copy.
        /// </summary>
        public edgetaper()
        {
        }
        #endregion

        #region Only internal
        /// <summary>
        ///
        /// </summary>
        /// <param name="_edgetaper"></param>
        internal edgetaper(edgetaper _edgetaper)
            : base()
        {
        }
        #endregion

        /// <summary>
        /// The clone operator of the edgetaper class.
        /// </summary>
        /// <returns>Clone of the class.</returns>
        public override object Clone()
        {
            return new edgetaper(this);
        }
    }
}
