/*
 * Combines two images pixel by pixel: each color is reduced to a number with the calculation
 * registered for the processing mode, and m_MinMaxDelegate keeps the larger one, while the Min
 * subclass swaps in Math.Min. Process returns a new bitmap cloned from the first image and sized
 * by it, and leaves both inputs unchanged.
 */
using System;
using System.Drawing;
using System.Linq;
using LowLevelGraphics.Drawing;

namespace LowLevelGraphics.Filter
{
    public class Max : BaseImageFilter, ITwoSourceFilter
    {
        #region members
        protected bool m_bReturnColor = true;
        protected internal MinMaxDelegate m_MinMaxDelegate = new MinMaxDelegate(Math.Max);
        #endregion

        public Max()
        {
            M_PROCESSING_MODE = PROCESSING_MODE.Color;
        }

        public bool ReturnColor
        {
            get { return m_bReturnColor; }
            set { m_bReturnColor = value; }
        }
        #region ctor
        internal Max(Max _max)
        {
            m_bReturnColor = _max.m_bReturnColor;
            // Only the flag and the delegate are copied, and Clone always builds a Max, so cloning
            // a Min yields a Max object that still uses Math.Min.
            m_MinMaxDelegate = _max.m_MinMaxDelegate;
        }
        #endregion
        #region methods
        /// <summary>
        /// returns the maxvalues as a Color or as the calculated value depending on the ReturnColor-Flag
        /// </summary>
        /// <param name="_bitmap"></param>
        /// <returns></returns>
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            // Execute compares the image with a clone of itself. With ReturnColor set the values
            // always tie, so the result is a new bitmap with the same colors.
            return Process((UnsafeBitmap)_bitmap.Clone(), _bitmap);
        }
        #endregion
        #region ICloneable Members

        public override object Clone()
        {
            return new Max(this);
        }
        #endregion
        #region ITwoImageFilter
        public UnsafeBitmap Process(UnsafeBitmap _bitmap1, UnsafeBitmap _bitmap2)
        {
            UnsafeBitmap bitmap = (UnsafeBitmap)_bitmap1.Clone();

            ColorCalculation ColorCalculation = Definitions.ColorCalculationDictionaryProcessingMode[M_PROCESSING_MODE];

            int y = 0;
            int x = 0;


            int nWidth = _bitmap1.Width;
            int nHeight = _bitmap1.Height;
            y = 0;
            while (y < nHeight)
            {
                x = 0;
                while (x < nWidth)
                {
                    Color color1 = _bitmap1.GetPixel(x, y);
                    Color color2 = _bitmap2.GetPixel(x, y);
                    float fValue1 = ColorCalculation(color1);

                    float fValue2 = ColorCalculation(color2);
                    float fAnnouncedResult = m_MinMaxDelegate(fValue1, fValue2);
                    if (m_bReturnColor)
                    {
                        // On a tie the pixel from the first image wins.
                        bitmap.SetPixel(x, y, fAnnouncedResult == fValue1 ? color1 : color2); 
                    }
                    else
                    {
                        // Without ReturnColor the value is truncated and read as a packed ARGB
                        // integer, so a value of 200 becomes a transparent pixel with blue 200.
                        bitmap.SetPixel(x, y, Color.FromArgb((int)(fAnnouncedResult)));
                    }
                    x++;
                }
                y++;
            }
            return bitmap;
        }
        #endregion
        protected internal delegate float MinMaxDelegate(float f1, float f2);
    }
}
