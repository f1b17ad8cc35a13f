using System;
using System.Collections.Generic;
using System.Drawing;

namespace LowLevelGraphics.Filter
{
    ///

    /// Perform an area color filter of the image.
    /// 
    ///

    ///

    /// 
    /// The color filter performs a sorted list of distinct color values
    /// (can be in an int format mapped by the ColorDelegate).
    /// After sorting, each color value is counted up using incremental integer.
    /// For all sorted colors, inside the specified interval, the original color is kept, otherwise
    /// the pixel is set to Background color.
    /// 
    ///

    public class SortedColorFilter : BaseForeBackgroundColorFilter
    {
		///
        /// Default color delegate
        /// 
        ///
        private static readonly ColorDelegate s_DefaultColorDelegate =  delegate(Color _color)
                                                    {
                                                        // The default key is the full ARGB value, so colors
                                                        // that differ only in alpha count as distinct.
                                                        return _color.ToArgb();
                                                    }
        ;

        ///
        /// Default intervall 
        /// 
        ///
        protected LowLevelGraphics.Types.Interval.IntInterval m_IntInterval = new LowLevelGraphics.Types.Interval.IntInterval(0, 10000);

        ///
        /// Reverse sorted list 
        /// 
        ///
        protected bool m_bReverseOrder = false;

        ///
        /// ColorDelegate
        /// 
        ///
        protected ColorDelegate m_ColorDelegate = s_DefaultColorDelegate;

        ///
        /// Create instance. 
        /// 
        ///

        public SortedColorFilter()
        {
        }

        internal SortedColorFilter(SortedColorFilter _sortedColorFilter)
        {
            this.m_IntInterval = _sortedColorFilter.m_IntInterval;
            this.m_bReverseOrder = _sortedColorFilter.m_bReverseOrder;
        }

        ///

        /// Color filter delegate.
        /// 
        ///

        public ColorDelegate ColorDelegate
        {
            get { return this.m_ColorDelegate; }
            set { this.m_ColorDelegate = value; }
        }

        ///

        /// Reverse sorting of list.
        /// 
        ///

        public bool ReverseOrder
        {
            get { return this.m_bReverseOrder; }
            set { this.m_bReverseOrder = value; }
        }

        ///

        /// Execute the threshold.
        /// 
        ///

        /// Unsafe bitmap
        /// Return unsafe bitmap.
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            int width = _bitmap.Width;
            int height = _bitmap.Height;
            int y = 0, x = 0;
            // One key per pixel, duplicates included; only distinct keys get ids below.
            var list = new List<Int32>(height * width);
            Int32 color = -1;
            // fill list
            for (y = 0; y < height; y++)
            {
                for (x = 0; x < width; x++)
                {
                    color = m_ColorDelegate.Invoke(_bitmap.GetPixel(x, y));
                    list.Add(color);
                }
            }
            // sort list
            list.Sort();
            // With ReverseOrder the largest key gets id 0.
            if (this.m_bReverseOrder)
                list.Reverse();
            //
            // Fill dictionary
            // store id for group of same color
            var dic = new Dictionary<Int32, Int32>();
            int nId = 0;
            // Ids are ranks of distinct keys in sorted order; duplicates keep the id of their
            // first occurrence. Example: keys 5, 3, 5, 9 sort to 3, 5, 5, 9 and map 3 to 0, 5 to
            // 1, 9 to 2.
            foreach (Int32 i in list)
            {
                if (!dic.ContainsKey(i))
                    dic.Add(i, nId++);
            }

            Color currentColor = Color.Transparent;
            //
            // Apply filter for each identified group,
            // based on given interval
            //
            for (y = 0; y < height; y++)
            {
                for (x = 0; x < width; x++)
                {
                    currentColor = _bitmap.GetPixel(x, y);
                    // The key delegate must return the same key for the same color as in the first
                    // pass, or dic[color] throws KeyNotFoundException.
                    color = m_ColorDelegate.Invoke(currentColor);

                    // The interval tests the rank, not the key, so the default 0 to 10000 keeps
                    // pixels whose key is among the first distinct ranks.
                    _bitmap.SetPixel(x, y, m_IntInterval.Contains(dic[color]) ? currentColor : m_ColorBackground);
                }
            }

            return _bitmap;
        }

        public override object Clone()
        {
            return new SortedColorFilter(this);
        }
    }
}
