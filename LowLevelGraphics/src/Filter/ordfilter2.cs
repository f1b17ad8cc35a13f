/*
 * Replaces each pixel with one value chosen by rank from its eight neighbors. Execute reads the
 * neighbors from a color snapshot taken before any writes, so updated pixels never feed later
 * neighborhoods. It sorts the neighbors' packed ARGB ints and writes the entry at OrderedIndex
 * back into the bitmap.
 */
using LowLevelGraphics;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Description of ordfilter2.
    /// </summary>
    public class ordfilter2 : BaseImageFilter
    {
        protected int m_nOrderedIndex = 1;

        #region Construction
        public ordfilter2()
        {
        }
        #endregion

        #region Only internal
        /// <summary>
        ///
        /// </summary>
        /// <param name="_ordfilter2"></param>
        internal ordfilter2(ordfilter2 _ordfilter2)
            : base()
        {
            m_nOrderedIndex = _ordfilter2.m_nOrderedIndex;
        }
        #endregion

        /// <summary>
        /// Must stay within 0..7 because it indexes the eight sorted values; outside that range the
        /// list indexer throws.
        /// </summary>
        public int OrderedIndex
        {
            get
            {
                return m_nOrderedIndex;
            }
            set
            {
                m_nOrderedIndex = value;
            }
        }
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            System.Drawing.Color[,] Colors = _bitmap.GetAsPixelArrayColor();

            int nY = _bitmap.Height;
            int nX = _bitmap.Width;

            System.Drawing.Color[] Kernel = new System.Drawing.Color[8];

            System.Collections.Generic.List<int> lColors = new System.Collections.Generic.List<int>(8);
            // Filled with eight zeros so that the loop below can assign by index.
            lColors.AddRange(new int[8]);

            System.Collections.Generic.List<System.Drawing.Point> environment = Definitions.EnvironmentPointListClockwise;

            int r = 0;
            int nX2 = 0;
            int nY2 = 0;

            int s = 0;

            #region MyRegion
            for (nY2 = 0; nY2 < nY; nY2++)
            {
                for (nX2 = 0; nX2 < nX; nX2++)
                {
                    Kernel = Segmentation.GetEnvironmentPixelColorArray(Colors, nX2, nY2, environment, Kernel);

                    for (s = 0; s < 8; s++)
                    {
                        r = Kernel[s].ToArgb();
                        lColors[s] = r;
                    }

                    // Sorting is by signed packed ARGB, so for opaque colors red weighs most: (10,
                    // 200, 200) packs below (20, 0, 0) and sorts first.
                    lColors.Sort();

                    _bitmap.SetPixel(nX2, nY2, System.Drawing.Color.FromArgb(lColors[m_nOrderedIndex]));
                }
            }
            #endregion

            return _bitmap;

        }
        /// <summary>
        ///
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            return new ordfilter2(this);
        }

    }
}
