/*
 * Pushes each pixel further toward its dominant channel. The letters naming the pixel's largest
 * channel decide which of three int amounts is added to that channel and subtracted from the other
 * two. Pixels are read and written one at a time in place, so each result depends only on that
 * pixel's own original color, and the passed bitmap is returned.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using LowLevelGraphics.ColorSpaces;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// RGBEnhanceChannels class of LowLevelGraphics.
    /// Enhances a channel, e.g. the red channel.
    /// </summary>
    public class RGBEnhanceChannels : BaseImageFilter
    {
        #region member

        /// <summary>Colors to increment/decrement if red is enhanced.</summary>
        protected ColorStruct m_nR = new ColorStruct(10, -10, -10);

        /// <summary>Colors to increment/decrement if green is enhanced.</summary>
        protected ColorStruct m_nG = new ColorStruct(-10, 10, -10);

        /// <summary>Colors to increment/decrement if blue is enhanced.</summary>
        protected ColorStruct m_nB = new ColorStruct(-10, -10, 10);

        /// <summary>
        /// Added to red and subtracted from green and blue when the maximum-channel letters contain
        /// r; the green and blue amounts below work the same way for their channels. All three
        /// start at 10 and can be set through the properties.
        /// </summary>
        protected int m_nRedAmount = 10;
        protected int m_nGreenAmount = 10;
        protected int m_nBlueAmount = 10;
        #endregion

        /// <summary>
        /// Empty constructor.
        /// </summary>
        public RGBEnhanceChannels() : this(
            new ColorStruct(10, -10, -10),
            new ColorStruct(-10, 10, -10),
            new ColorStruct(-10, -10, 10))
        { }

        /// <summary>
        /// Constructor.
        /// </summary>
        public RGBEnhanceChannels(ColorStruct _nR, 
                                  ColorStruct _nG, 
                                  ColorStruct _nB)
        {
            // This constructor sets only the three ColorStruct values; the int amounts keep their
            // default of 10.
            m_nR = _nR;
            m_nG = _nG;
            m_nB = _nB;
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        internal RGBEnhanceChannels(RGBEnhanceChannels _enhanceChannels)
        {
            m_nR = _enhanceChannels.m_nR;
            m_nG = _enhanceChannels.m_nG;
            m_nB = _enhanceChannels.m_nB;

            // The amounts are copied too, so a clone keeps any values set through the properties.
            m_nRedAmount = _enhanceChannels.m_nRedAmount;
            m_nGreenAmount = _enhanceChannels.m_nGreenAmount;
            m_nBlueAmount = _enhanceChannels.m_nBlueAmount;
        }

        public int RedAmount
        {
            get { return m_nRedAmount; }
            set { m_nRedAmount = value; }
        }

        public int GreenAmount
        {
            get { return m_nGreenAmount; }
            set { m_nGreenAmount = value; }
        }

        /// <summary>
        /// Reads and writes the blue amount under this name.
        /// </summary>
        public int BlueMount
        {
            get { return m_nBlueAmount; }
            set { m_nBlueAmount = value; }
        }


        public ColorStruct R
        {
            get { return m_nR; }
            set { m_nR = value; }
        }

        public ColorStruct G
        {
            get { return m_nG; }
            set { m_nG = value; }
        }

        public ColorStruct B
        {
            get { return m_nB; }
            set { m_nB = value; }
        }

        /// <summary>
        /// Filters an UnsafeBitmap.
        /// </summary>
        /// <param name="_bitmap">Bitmap to filter.</param>
        /// <returns>Filtered Bitmap.</returns>
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            // performance reasons
            UnsafeBitmap bitmap = _bitmap;

            int x = 0;
            int y = 0;
            int nHeight = bitmap.Height;
            int nWidth = bitmap.Width;
            Color currentPixel;
            ColorStruct colorFinal;
            for (y = 0; y < nHeight; y++)
            {
                for (x = 0; x < nWidth; x++)
                {
                    // get current pixel as color struct
                    colorFinal = new ColorStruct(bitmap.GetPixel(x, y));

                    // get maximum color channel
                    string maxRGB = ColorFunctions.RGBMaxLetters(colorFinal.ToColor());
                    // Lowercasing lets the Contains checks below match whether the letters come
                    // back in upper or lower case.
                    maxRGB = maxRGB.ToLower();

                    // red enhancement
                    if (maxRGB.Contains("r"))
                    {
                        // With a red amount of 10, a pixel (200, 100, 50) becomes (210, 90, 40).
                        colorFinal = new ColorStruct(colorFinal.R+m_nRedAmount, colorFinal.G-m_nRedAmount, colorFinal.B-m_nRedAmount);
                    }

                    // green enhancement
                    if (maxRGB.Contains("g"))
                    {
                        // The checks are independent, so when the letters name several channels,
                        // each step runs in turn on the already shifted value. With amounts of 10,
                        // (200, 200, 50) under r and g becomes (210, 190, 40) and then (200, 200,
                        // 30).
                        colorFinal = new ColorStruct(colorFinal.R - m_nGreenAmount, colorFinal.G + m_nGreenAmount, colorFinal.B - m_nGreenAmount);
                    }

                    // blue enhancement
                    if (maxRGB.Contains("b"))
                    {
                        colorFinal = new ColorStruct(colorFinal.R - m_nBlueAmount, colorFinal.G - m_nBlueAmount, colorFinal.B + m_nBlueAmount);
                    }

                    // correct color limits
                    colorFinal.CorrectLimits();

                    // set pixel
                    bitmap.SetPixel(x, y, colorFinal.ToColor());
                }
            }

            // The same object that was passed in is returned, changed in place.
            return _bitmap;
        }

        /// <summary>
        /// Clones the object.
        /// </summary>
        /// <returns>New RGBEnhanceChannels object.</returns>
        public override object Clone()
        {
            return new RGBEnhanceChannels(this);
        }
    }
}
