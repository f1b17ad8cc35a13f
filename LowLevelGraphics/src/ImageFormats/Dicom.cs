using System;


namespace LowLevelGraphics.ImageFormats
{
    public class Dicom : AbstractImageFormat 
    {
        /// <summary>
        /// Reads the file through DicomDecoder; null when it holds no picture the decoder can show.
        /// </summary>
        public static UnsafeBitmap Create(string _sFileName)
        {
            DicomDecoder dicomDecoder = new DicomDecoder();
            dicomDecoder.DicomFileName = _sFileName;

            return dicomDecoder.Bitmap != null ? new UnsafeBitmap(dicomDecoder.Bitmap) : null;
        }
        #region Abstract Implementation

        /// <summary>
        /// Throws NotSupportedException, so callers cannot query an extension for this format.
        /// </summary>
        public override string Extension
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Saving is not supported and always throws.
        /// </summary>
        public override bool Save(string _sFileName)
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
