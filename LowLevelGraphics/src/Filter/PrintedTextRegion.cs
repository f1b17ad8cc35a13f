/*
 * Marks pixels where the Open and Close filters agree. Each filter runs on its own clone of the
 * input. Every output pixel becomes the foreground colour where DistanceSquared between the two
 * results is 0, and the background colour elsewhere.
 */
using System.Drawing;
using LowLevelGraphics.ColorSpaces;

namespace LowLevelGraphics.Filter
{
    public class PrintedTextRegion : BaseForeBackgroundColorFilter
    {

        public PrintedTextRegion()
        { }

        internal PrintedTextRegion(PrintedTextRegion _printedTextRegion)
        {
        }

        #region IImageFilter Members

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap bitmap = _bitmap;
            int height = bitmap.Height;
            int width = bitmap.Width;

            UnsafeBitmap bmp1 = new Open().ExecuteCloned(_bitmap);
            UnsafeBitmap bmp2 = new Close().ExecuteCloned(_bitmap);
            int x = 0;
            int y = 0;

            for (y = 0; y < height; y++)
            {
                for (x = 0; x < width; x++)
                {
                    Color c = bmp2.GetPixel(x, y);
                    Color d = bmp1.GetPixel(x, y);
                    _bitmap.SetPixel(x, y, ColorFunctions.DistanceSquared(c, d) == 0 ? m_ColorForeground : m_ColorBackground);
                }
            }

            // Only the two temporary results are unlocked; the input bitmap, written in place, is
            // returned as it is.
            bmp1.UnlockImage();
            bmp2.UnlockImage();
            return _bitmap;
        }

        #endregion

        #region IImageFilter Members

        public override object Clone()
        {
            return new PrintedTextRegion(this); ;
        }

        #endregion
    }
}
