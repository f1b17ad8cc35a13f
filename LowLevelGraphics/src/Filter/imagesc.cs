/*
 * Clamps raw pixel bytes that fall outside an interval to the first or last entry of a byte color
 * map. Execute walks every byte of each row, whatever channel it holds, and skips the stride
 * padding. ColorMap must be set before Execute meets an out-of-range byte, because the map starts
 * out null.
 */
namespace LowLevelGraphics.Filter
{
    using LowLevelGraphics.Types.Interval;

    /// <summary>
    /// Description of imagesc.
    /// </summary>
    public class imagesc : BaseImageFilter
    {
        #region Attributes
        protected byte[] m_aMap = null;
        /// <summary>
        /// With this default range no byte value from 0 to 255 lies outside, so Execute changes
        /// nothing until the limits are narrowed.
        /// </summary>
        protected IntInterval m_cLimit = new IntInterval(0, 1073741823);
        protected int m_nArrayMaxIndex = -1;
        protected int m_nArrayMinIndex = int.MaxValue;
        #endregion

        #region Construction
        public imagesc(IntInterval _clim)
        {
            this.m_cLimit = _clim;
        }
        #endregion

        public byte[] ColorMap
        {
            get
            {
                return this.m_aMap;
            }
            set
            {
                this.m_aMap = value;
                // Assigning null throws here, after the field has already been set.
                m_nArrayMaxIndex = m_aMap.Length - 1;
                m_nArrayMinIndex = 0;
            }
        }

        #region Constructor
        /// <summary>
        ///
        /// </summary>
        /// <param name="_imagesc"></param>
        internal imagesc(imagesc _imagesc)
            : base()
        {
            // The clone shares the same map array, so later changes to its contents affect both
            // filters.
            m_aMap = _imagesc.m_aMap;
            m_cLimit = _imagesc.m_cLimit;
            m_nArrayMaxIndex = _imagesc.m_nArrayMaxIndex;
            m_nArrayMinIndex = _imagesc.m_nArrayMinIndex;
        }
        #endregion

        public override unsafe UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {

            byte* p = (byte*)(void*)_bitmap.BitmapData.Scan0;
            byte* Range = p;

            int StrideOffset = _bitmap.BitmapData.Stride;
            // Diff is the padding at the end of each row, skipped after RowByteLength bytes.
            int Diff = StrideOffset - _bitmap.Width * _bitmap.BytesPerPixelCount;
            int RowByteLength = _bitmap.Width * _bitmap.BytesPerPixelCount;

            int nHeight = _bitmap.Height;
            for (int Row = 0; Row < nHeight; Row++)
            {
                for (int Cols = 0; Cols < RowByteLength; Cols++)
                {
                    if (*Range < m_cLimit.Min)
                        *Range = this.m_aMap[0];
                    // The second test also sees a byte that was just replaced from the map. With
                    // limits 50..200, a byte of 30 becomes map[0], and if that entry is 250 it
                    // then becomes the last map entry.
                    if (*Range > m_cLimit.Max)
                        *Range = this.m_aMap[m_nArrayMaxIndex];
                    Range++;
                }
                Range += Diff;
            }
            return _bitmap;
        }

        /// <summary>
        ///
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            return new imagesc(this);
        }
    }
}
