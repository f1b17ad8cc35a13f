/*
 * Groups an extraction step around a source bitmap and a mask bitmap, taking its input either as
 * one IBitmap or as a separate source and mask pair.
 */
using System.Drawing;

using LowLevelGraphics.Filter;



namespace LowLevelGraphics.Extractors
{
    public class Extractor
    {
        #region Members
        private Bitmap m_BitmapSource   = null;
        private Bitmap m_BitmapMask     = null;

        #endregion

        public Extractor()
        {

        }

        public void Prepare()
        {
           
        }

        public void Extract(IBitmap _bitmap)
        {
           
        }


        public void Extract(Bitmap _bitmapSource, Bitmap _bitmapMask)
        {
           

        }
    }
}
