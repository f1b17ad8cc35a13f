namespace LowLevelGraphics.ImageFormats
{
    /// <summary>
    /// Portable bitmap (black and white) (.pbm).
    /// </summary>
    public class PBM : AbstractImageFormat
    {
        #region Abstract Implementation

        /// <summary>
        /// Extension is given without a leading dot.
        /// </summary>
        public override string Extension
        {
            get
            {
                return "pbm";
            }
        }

        /// <summary>
        /// Only the file name reaches this writer (see KnownImageFormat.Save), so nothing can be
        /// written; like Txt it reports failure.
        /// </summary>
        public override bool Save(string _sFileName)
        {
            return false;
        }
        #endregion
    }
}
