/*
 * Runs a colour function over every pixel of an UnsafeBitmap, row by row, and writes each result
 * back into that same bitmap. Each public constructor fills one of the two delegate fields.
 * Execute checks only the one-source field, and when it is null it hands the work to Process,
 * pairing the bitmap with a clone of itself. Clone and the internal copy constructor pass the same
 * delegate references on.
 */
using System.Drawing;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Maps every pixel through a delegate, in place. With the two-source delegate, Process
    /// writes f(pixel of bitmap 1, pixel of bitmap 2) into bitmap 1.
    /// </summary>
    public class PerPixelFilter : BaseImageFilter, ITwoSourceFilter
    {
        public delegate Color PerPixelFilterDelegate(Color _color);
        public delegate Color PerPixelFilterDelegateTwoSources(Color _color1, Color _color2);

        #region members
        protected PerPixelFilterDelegate m_PerPixelFilterDelegate = null;
        protected PerPixelFilterDelegateTwoSources m_PerPixelFilterDelegateTwoSources = null;
        #endregion

        #region ctor
        public PerPixelFilter(PerPixelFilterDelegate _perPixelFilterDelegate)
        {
            m_PerPixelFilterDelegate = _perPixelFilterDelegate;
        }

        public PerPixelFilter(PerPixelFilterDelegateTwoSources _perPixelFilterDelegateTwoSources)
        {
            m_PerPixelFilterDelegateTwoSources = _perPixelFilterDelegateTwoSources;
        }

        /// <summary>
        /// Copies both fields, including the one left null, so the copy takes the same branch in
        /// Execute as the original.
        /// </summary>
        internal PerPixelFilter(PerPixelFilter _perPixelFilter)
        {
            m_PerPixelFilterDelegate = _perPixelFilter.m_PerPixelFilterDelegate;
            m_PerPixelFilterDelegateTwoSources = _perPixelFilter.m_PerPixelFilterDelegateTwoSources;
        }
        #endregion

        #region methods
        /// <summary>
        /// A filter made with the two-source delegate combines the bitmap with a copy of itself.
        /// </summary>
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            // A filter built with the two-source constructor lands here, and its delegate receives
            // f(c, c) for each pixel. Process overwrites only the first argument, so the clone
            // keeps supplying the original colours.
            if (m_PerPixelFilterDelegate == null) return Process(_bitmap, (UnsafeBitmap)_bitmap.Clone());

            int nWidth = _bitmap.Width;
            int nHeight = _bitmap.Height;
            for (int y = 0; y < nHeight; y++)
            {
                for (int x = 0; x < nWidth; x++)
                {
                    // Writing in place is safe here because each result depends only on the
                    // pixel's own original colour, which has just been read.
                    _bitmap.SetPixel(x, y, m_PerPixelFilterDelegate(_bitmap.GetPixel(x, y)));
                }
            }
            return _bitmap;
        }

        /// <summary>
        /// The loop bounds come from _bitmap1 alone, so _bitmap2 must be at least as wide and as
        /// high. This method also needs the two-source delegate to be set.
        /// </summary>
        public UnsafeBitmap Process(UnsafeBitmap _bitmap1, UnsafeBitmap _bitmap2)
        {
            int nWidth = _bitmap1.Width;
            int nHeight = _bitmap1.Height;
            for (int y = 0; y < nHeight; y++)
            {
                for (int x = 0; x < nWidth; x++)
                {
                    _bitmap1.SetPixel(x, y, m_PerPixelFilterDelegateTwoSources(_bitmap1.GetPixel(x, y), _bitmap2.GetPixel(x, y)));
                }
            }
            return _bitmap1;
        }

        public override object Clone()
        {
            // The new filter calls the same delegate objects as this one.
            return new PerPixelFilter(this);
        }
        #endregion
    }
}
