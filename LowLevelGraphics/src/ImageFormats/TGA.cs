namespace LowLevelGraphics.ImageFormats
{
    /// <summary>
    /// Truevision TGA (.tga).
    /// </summary>
    public class TGA : AbstractImageFormat
    {
        #region Abstract Implementation

        /// <summary>
        /// Extension is given without a leading dot.
        /// </summary>
        public override string Extension
        {
            get
            {
                return "tga";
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
