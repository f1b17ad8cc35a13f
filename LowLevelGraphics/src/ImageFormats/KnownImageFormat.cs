/*
 * Wraps either a System.Drawing ImageFormat or an AbstractImageFormat in one untyped field, and
 * Save dispatches to whichever kind it holds.
 */
using System;
using System.Drawing.Imaging;

namespace LowLevelGraphics.ImageFormats
{
    public class KnownImageFormat
    {
        private Object m_ImageFormat = null;

        public KnownImageFormat()
        {
        }

        public KnownImageFormat(ImageFormat _imageFormat)
        {
            m_ImageFormat = _imageFormat;
        }

        public KnownImageFormat(AbstractImageFormat _imageFormat)
        {
            m_ImageFormat = _imageFormat;
        }

        /// <summary>
        /// Returns true after saving the bitmap through System.Drawing. Otherwise it returns the
        /// AbstractImageFormat's own Save result, which gets only the file name and never _bitmap.
        /// It returns false when the parameterless constructor left the field null.
        /// </summary>
        public bool Save(String _sFileName, UnsafeBitmap _bitmap)
        {
            ImageFormat oFormat = m_ImageFormat as ImageFormat;
            if (oFormat != null)
            {
                _bitmap.InternalBitmap.Save(_sFileName, oFormat);
                return true;
            }
            else
            {
                Boolean bSaved = false;
                AbstractImageFormat oBitmap = m_ImageFormat as AbstractImageFormat;
                if (oBitmap != null)
                {
                    bSaved = oBitmap.Save(_sFileName);
                }
                return bSaved;
            }
        }
    }
}
