/*
 * Marks each pixel in place as foreground or background by how much its
 * ColorFunctions.RGBChannelSum value differs from that of the pixel visited just before it in
 * row-major order. Execute keeps every visited colour in a list, so comparisons use the original
 * colours even after earlier pixels have been overwritten. With OnlyThreshold set, only a
 * difference exactly equal to Threshold counts as foreground; otherwise any difference at or above
 * it does.
 */
using System;
using System.Collections.Generic;
using LowLevelGraphics.Filter;
using LowLevelGraphics;
using System.Drawing;

namespace LowLevelGraphics.Filter
{
    public class RGBComponentDifference : BaseForeBackgroundColorFilter
    {
        #region Members
        protected int m_nThreshold = 0;
        protected bool m_bOnlyThreshold = false;
        #endregion

        #region Constructors
        public RGBComponentDifference() { }

        public RGBComponentDifference(int _nThreshold, bool _bOnlyThreshold)
        {
            m_nThreshold = _nThreshold;
            m_bOnlyThreshold = _bOnlyThreshold;
        }
        #region Copy Constructor
        internal RGBComponentDifference(RGBComponentDifference _rgbComponentDifference)
        {
            m_bOnlyThreshold = _rgbComponentDifference.m_bOnlyThreshold;
            m_nThreshold = _rgbComponentDifference.m_nThreshold;
        }
        #endregion
        #endregion

        #region Properties
        public int Threshold
        {
            get
            {
                return m_nThreshold;
            }
            set
            {
                m_nThreshold = value;
            }
        }
        public bool OnlyThreshold
        {
            get
            {
                return m_bOnlyThreshold;
            }
            set
            {
                m_bOnlyThreshold = value;
            }
        }
        #endregion
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap image = _bitmap;
            List<Color> pixels = new List<Color>();
            int row = 0;
            int column = 0;
            int count = 0;
            // Seeding the list puts the previous pixel at index count-1 and the current one at
            // count; on the first iteration the first pixel is compared with itself, giving a
            // difference of 0.
            pixels.Add(image.GetPixel(column, row));
            count++;
            int width = image.Width;
            int height = image.Height;
            Color pixel = Color.Transparent;
            Color pixel0 = Color.Transparent;
            Color pixel1 = Color.Transparent;
            int temp = -1;
            int br0 = -1;
            int br1 = -1;
            for (row = 0; row < height; row++)
            {
                for (column = 0; column < width; column++)
                {
                    pixel = image.GetPixel(column, row);
                    // The list grows to width times height plus one entries over a run.
                    pixels.Add(pixel);
                    // The order runs across row ends, so the first pixel of a row is compared with
                    // the last pixel of the row above.
                    pixel0 = pixels[count - 1];
                    pixel1 = pixels[count];
                    br0 = ColorFunctions.RGBChannelSum(pixel0);
                    br1 = ColorFunctions.RGBChannelSum(pixel1);
                    temp = Math.Abs(br0 - br1);
                    if (m_bOnlyThreshold)
                    {
                        if (temp == m_nThreshold)
                        {
                            image.SetPixel(column, row, m_ColorForeground);
                        }
                        else
                        {
                            image.SetPixel(column, row, m_ColorBackground);
                        }
                    }
                    else
                    {
                        // With the default threshold of 0 every pixel passes this test and becomes
                        // foreground.
                        if (temp >= m_nThreshold)
                        {
                            image.SetPixel(column, row, m_ColorForeground);
                        }
                        else
                        {
                            image.SetPixel(column, row, m_ColorBackground);
                        }
                    }
                    count++;
                }
            }

            return _bitmap;
        }
        public override object Clone()
        {
            return new RGBComponentDifference(this);
        }
    }
}
