/*
 * Isolates skin-colored regions in place. DetectSkin keeps pixels whose YCbCr values fall inside a
 * fixed window and paints the rest with the background color. A Ranking filter and then a Close
 * filter run on the same bitmap in that order, each overwriting the image the next one reads.
 */
using System.Drawing;
using UPixel = LowLevelGraphics.Pixel;
using LowLevelGraphics.Extensions;
using LowLevelGraphics.ColorSpaces;
namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// This is a complex skindetection in the form of a macro.  Source Doc.
    /// </summary>
    public class ComplexSkinDetection : MacroFilter,
        IBaseForeBackgroundColorFilter
    {
        #region members
        protected Color m_ColorBackground = Definitions.Black;
        protected Color m_ColorForeground = Definitions.White;
        #endregion
        #region ctor
        public ComplexSkinDetection() {}
        #endregion
        #region methods
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            DetectSkin(_bitmap);
            Ranking ranking = new Ranking();
            ranking.Execute(_bitmap);
            Close close = new Close();
            close.Execute(_bitmap);
            return _bitmap;
        }

        /// <summary>
        /// Each pixel is tested on its own, so writing back into the image it reads from does not
        /// affect later pixels.
        /// </summary>
        private void DetectSkin(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap bitmap = _bitmap;
            int nHeight = bitmap.Height;
            int nWidth = bitmap.Width;
            for (int y = 0; y < nHeight; y++)
            {
                for (int x = 0; x < nWidth; x++)
                {
                    Color currentColor = bitmap.GetPixel(x, y);
                    int nSum = currentColor.R + currentColor.G + currentColor.B + 1;
                    YCbCr ycrbr = new YCbCr(currentColor);
                    double Cbp;
                    Cbp = ycrbr.Cb + 0.6 * ycrbr.Cr;
                    // All bounds are strict: Y above 80, Cb between -40 and -10, Cr between 17 and
                    // 45. A pixel with Cr exactly 17 is painted as background.
                    if (ycrbr.Y > 80 && ycrbr.Cb > -40 && ycrbr.Cb < -10 && ycrbr.Cr > 17 && ycrbr.Cr < 45)
                    {
                        // Matching pixels keep their original color rather than taking the
                        // foreground color.
                        bitmap.SetPixel(x, y, currentColor);
                    }
                    else
                    {
                        bitmap.SetPixel(x, y, m_ColorBackground);
                    }
                }
            }
        }
        #endregion
        #region IBaseForegroundColorFilter
        public Color BackgroundColor
        {
            get { return m_ColorBackground; }
            set { m_ColorBackground = value; }
        }
        public Color Foreground
        {
            get { return m_ColorForeground; }
            set { m_ColorForeground = value; }
        }
        #endregion
    }
}
