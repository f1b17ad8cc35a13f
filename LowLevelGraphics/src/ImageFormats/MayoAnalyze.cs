/*
 * Image format whose Extension getter and Save both throw NotSupportedException, so neither can be
 * used on it.
 */
using System;

namespace LowLevelGraphics.ImageFormats
{
    public class MayoAnalyze : AbstractImageFormat, IImageFormat
    {
        #region Abstract Implementation

        public override string Extension
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        public override bool Save(string _sFileName)
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
