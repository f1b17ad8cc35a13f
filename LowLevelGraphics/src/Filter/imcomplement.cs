/*
 * Inverts the image in place by replacing each channel with 255 minus its value, so (10, 200, 255)
 * becomes (245, 55, 0). Color.FromArgb with three arguments makes every result fully opaque, so
 * the original alpha is dropped; applying the filter twice restores the RGB values.
 */
using System;
using System.Drawing;
using LowLevelGraphics.Drawing;


namespace LowLevelGraphics.Filter
{
    public class imcomplement : BaseImageFilter
    {
        #region members
        #endregion
        #region ctor
        public imcomplement() { }
        internal imcomplement(imcomplement _imcomplement)
        {
        }
        #endregion
        #region methods

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            int nWidth = _bitmap.Width;
            int nHeight = _bitmap.Height;

            int nY = 0;
            int nX = 0;

            Color color = Color.Transparent;
            int nRed = 0, nGreen = 0, nBlue = 0;

            nY = 0;
            while (nY < nHeight)
            {
                nX = 0;
                while (nX < nWidth)
                {
                    #region calculate RGB

                    color = _bitmap.GetPixel(nX, nY);

                    // Each result stays within 0 to 255 because channels are bytes, so FromArgb
                    // never throws here.
                    nRed = 255 - color.R;
                    nGreen = 255 - color.G;
                    nBlue = 255 - color.B;

                    #endregion
                    _bitmap.SetPixel(nX, nY, Color.FromArgb(nRed, nGreen, nBlue));
                    nX++;
                }
                nY++;
            }
            return _bitmap;
        }
        #endregion
        #region ICloneable Members

        public override object Clone()
        {
            return new imcomplement(this);
        }
        #endregion
    }
}
