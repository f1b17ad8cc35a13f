namespace LowLevelGraphics.ImageFormats
{
    /// <summary>
    /// HTML page (.htm).
    /// </summary>
    public class Html : AbstractImageFormat
    {
        #region Abstract Implementation

        /// <summary>
        /// Extension is given without a leading dot.
        /// </summary>
        public override string Extension
        {
            get
            {
                return "htm";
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
