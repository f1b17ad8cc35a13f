using System.Drawing;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Wraps a filter together with the number of times it is to be applied. One Execute call is
    /// one pass of the wrapped filter; the runner (MacroFilter, Resampler) repeats it Iterations
    /// times. Any BaseImageFilter converts implicitly to an IteratedFilter with Iterations 1, so
    /// <code>FilterList.Add(new Ranking())</code> works.
    /// </summary>
    public class IteratedFilter : IIteratedFilter
    {
        #region Members
        protected IFilter m_Filter = null;
        protected int m_nIterations = 1;
        #endregion

        #region ctor
        public IteratedFilter(IFilter _filter)
            : this(_filter, 1)
        {
        }

        public IteratedFilter(IFilter _filter, int _nIterations)
        {
            m_Filter = _filter;
            m_nIterations = _nIterations;
        }

        /// <summary>
        /// Wraps the filter itself (not a copy), so later changes to its settings still apply.
        /// </summary>
        public static implicit operator IteratedFilter(BaseImageFilter _filter)
        {
            return new IteratedFilter(_filter);
        }
        #endregion

        #region IIteratedFilter Members
        public IFilter Filter
        {
            get { return m_Filter; }
            set { m_Filter = value; }
        }

        public int Iterations
        {
            get { return m_nIterations; }
            set { m_nIterations = value; }
        }
        #endregion

        #region IFilter Members
        /// <summary>
        /// Runs the wrapped filter once.
        /// </summary>
        public UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            return m_Filter.Execute(_bitmap);
        }

        public UnsafeBitmap ExecuteCloned(UnsafeBitmap _bitmap)
        {
            return m_Filter.ExecuteCloned(_bitmap);
        }

        public void ExecuteChannelled(UnsafeBitmap _bitmap, bool _bIncludeA, bool _bIncludeR, bool _bIncludeG, bool _bIncludeB)
        {
            m_Filter.ExecuteChannelled(_bitmap, _bIncludeA, _bIncludeR, _bIncludeG, _bIncludeB);
        }

        public void ExecutedMasked(UnsafeBitmap _bitmap, UnsafeBitmap _bitmapMask)
        {
            m_Filter.ExecutedMasked(_bitmap, _bitmapMask);
        }

        public void ExecutedMaskedChannelled(UnsafeBitmap _bitmap, UnsafeBitmap _bitmapMask, bool _bIncludeA, bool _bIncludeR, bool _bIncludeG, bool _bIncludeB)
        {
            m_Filter.ExecutedMaskedChannelled(_bitmap, _bitmapMask, _bIncludeA, _bIncludeR, _bIncludeG, _bIncludeB);
        }

        public Size Step
        {
            get { return m_Filter.Step; }
            set { m_Filter.Step = value; }
        }

        public UnsafeBitmap Bitmap
        {
            get { return m_Filter.Bitmap; }
            set { m_Filter.Bitmap = value; }
        }

        public Rectangle Rectangle
        {
            get { return m_Filter.Rectangle; }
            set { m_Filter.Rectangle = value; }
        }
        #endregion

        #region ICloneable Members
        /// <summary>
        /// Copies the wrapped filter too, so the clone's settings can change on their own.
        /// </summary>
        public object Clone()
        {
            return new IteratedFilter((IFilter)m_Filter.Clone(), m_nIterations);
        }
        #endregion
    }
}
