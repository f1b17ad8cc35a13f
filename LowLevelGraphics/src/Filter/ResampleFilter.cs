/*
 * Builds a resampled version of the bitmap through Resampler using the Count, Resample and Filter
 * settings. Each original pixel is then replaced by its squared colour distance to the resampled
 * counterpart, and the result goes on to BaseImageFilter.Execute.
 */
using System.Drawing;

namespace LowLevelGraphics.Filter
{
    using LowLevelGraphics.Filter;

    public class ResampleFilter : BaseImageFilter
    {
        protected int m_nCount = 1;
        protected IIteratedFilter[] m_aFilter = null;
        protected bool m_bResample = false;

        public ResampleFilter()
        { }

        /// <summary>
        /// Copies Count, Resample and Filter from the given filter.
        /// </summary>
        internal ResampleFilter(ResampleFilter _resampleFilter)
        {
            this.m_nCount = _resampleFilter.m_nCount;
            this.m_bResample = _resampleFilter.m_bResample;
            // Only the array reference is copied, so the clone and the original share one filter
            // array, and changes to its elements show in both.
            this.m_aFilter = _resampleFilter.m_aFilter;
        }

        public int Count
        {
            get { return m_nCount; }
            set { m_nCount = value; }
        }

        public bool Resample
        {
            get { return m_bResample; }
            set { m_bResample = value; }
        }

        public IIteratedFilter[] Filter
        {
            get { return m_aFilter; }
            set { m_aFilter = value; }
        }

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {

            Resampler resampler = new Resampler();
            UnsafeBitmap resampleBitmap = resampler.Resample(_bitmap, m_nCount, m_bResample, m_aFilter);

            // Bounds come from the input, so the resampled bitmap must be at least this large.
            int width = _bitmap.Width;
            int height = _bitmap.Height;

            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    Color src = _bitmap.GetPixel(x, y);
                    Color dst = resampleBitmap.GetPixel(x, y);
                    // Color.FromArgb reads the distance as a packed 0xAARRGGBB integer. A value of
                    // 300 becomes alpha 0, red 0, green 1, blue 44.
                    Color result = System.Drawing.Color.FromArgb(ColorFunctions.DistanceSquared(src, dst));
                    
                    _bitmap.SetPixel(x, y, result);
                }
            }

            return base.Execute(_bitmap);
        }

        public override object Clone()
        {
            return new ResampleFilter(this);
        }
    }
}
