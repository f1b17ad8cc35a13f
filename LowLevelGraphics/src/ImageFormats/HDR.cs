/*
 * Image format that reports the extension hdr; Save throws NotSupportedException for any file
 * name.
 */
using System;

namespace LowLevelGraphics.ImageFormats
{
    public class HDR : AbstractImageFormat
    {
        #region Abstract Implementation

        public override string Extension
        {
            get
            {
                return "hdr";
            }
        }

        public override bool Save(string _sFileName)
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
