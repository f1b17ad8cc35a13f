using System.Drawing.Imaging;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Dilation class of LowLevelGraphics.
    /// Not yet finished!
    /// </summary>
    public class Dilation : BaseForeBackgroundColorFilter
    {
        #region member

        #endregion

        /// <summary>
        /// Empty constructor.
        /// </summary>
        public Dilation()
        {

        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        internal Dilation(Dilation _dilation)
        {

        }

        /// <summary>
        /// Clones the object.
        /// </summary>
        /// <returns>New Dilation object.</returns>
        public override object Clone()
        {
            // The copy constructor copies no fields. The clone therefore holds only what the base
            // class sets up by default.
            return new Dilation(this);
        }
    }
}
