/*
 * Marks the perimeter of a binary image in this filter's own colors. BlackWhitePerimeter runs on a
 * clone, and each pixel of the original becomes this filter's foreground, green by default, where
 * the clone shows the perimeter filter's foreground, and this filter's background elsewhere.
 * Reading only from the clone keeps the perimeter result intact while the original is overwritten.
 */
using System;
using LowLevelGraphics.Filter;
using LowLevelGraphics.Extensions;
namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Creates a filter that returns the perimeter of black and white optimized bitmaps (binarys)
    /// </summary>
    public class bwboundaries : BaseForeBackgroundColorFilter
    {
        protected BlackWhitePerimeter filter = new BlackWhitePerimeter();
        #region ctor
        public bwboundaries() 
        {
            m_ColorForeground = Definitions.Green;
        } 
        /// <summary>
        /// The copy takes both colors but gets its own new BlackWhitePerimeter with default
        /// settings.
        /// </summary>
        internal bwboundaries(bwboundaries _bwboundaries) 
        {
            m_ColorForeground = _bwboundaries.m_ColorForeground;
            m_ColorBackground = _bwboundaries.m_ColorBackground;
        }
        #endregion
        #region methods
        /// <summary>
        /// Executes the Filter Operation
        /// </summary>
        /// <param name="_bitmap"></param>
        /// <returns></returns>
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap clonedBitmap = (UnsafeBitmap)_bitmap.Clone();
            filter.Execute(clonedBitmap);

            int x = 0, y = 0;
            int nWidth = _bitmap.Width;
            int nHeight = _bitmap.Height;
            y = 0;
            while (y < nHeight) 
            { 
              x = 0;
              while (x < nWidth)
              {
                    _bitmap.SetPixel(x, y, clonedBitmap.GetPixel(x, y) == filter.Foreground? m_ColorForeground : m_ColorBackground);
                 x++;
              }
            y++;
            }
            return _bitmap;
        }
        #endregion
        #region ICloneable Members

        public override object Clone()
        {
            return new bwboundaries(this);
        }
        #endregion
    }
}
