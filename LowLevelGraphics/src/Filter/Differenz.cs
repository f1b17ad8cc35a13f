/*
 * Reuses the absolute-difference filter under another name and adds no processing of its own, so
 * Execute and Process come from imabsdiff in its default gray-value mode.
 */
using LowLevelGraphics;

namespace LowLevelGraphics.Filter
{
    public class Differenz : imabsdiff
    {
        #region Construction
        /// <summary>
        ///
        /// </summary>
        public Differenz()
        {
        }
        #endregion

        #region Only internal
        /// <summary>
        ///
        /// </summary>
        /// <param name="_differenz"></param>
        internal Differenz(Differenz _differenz)
            : base()
        {
        }
        #endregion

        /// <summary>
        ///
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // Copies start in that default mode, since the copy constructor copies no mode.
            return new Differenz(this);
        }
    }
}
