using System.Collections.Generic;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Runs each IteratedFilter in list order, Iterations times each, on the same bitmap, which is
    /// changed in place and returned.
    /// </summary>
    public class MacroFilter : BaseImageFilter
    {
        protected List<IteratedFilter> m_aFilter = new List<IteratedFilter>();

        /// <summary>
        /// Initializes a new instance of the <see cref="MacroFilter"/> class.
        /// </summary>
        public MacroFilter()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MacroFilter"/> class.
        /// </summary>
        /// <param name="_aFilter">The _a filter.</param>
        public MacroFilter(IEnumerable<IteratedFilter> _aFilter)
        {
            // The sequence is copied into this filter's own list, so changes to the source
            // collection afterwards do not reach it.
            IEnumerator<IteratedFilter> enumerator = _aFilter.GetEnumerator();
            while (enumerator.MoveNext())
            {
                m_aFilter.Add(enumerator.Current);
            }
        }

        /// <summary>
        /// Gets or sets the filter list.
        /// </summary>
        /// <value>The filter list.</value>
        public List<IteratedFilter> FilterList
        {
            get
            {
                return m_aFilter;
            }
            set
            {
                // The setter stores the caller's list itself, so later changes to that list change
                // this filter's chain.
                m_aFilter = value;
            }
        }

        /// <summary>
        /// Executes the specified _bitmap.
        /// </summary>
        /// <param name="_bitmap">The _bitmap.</param>
        /// <returns></returns>
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            foreach (IteratedFilter filter in m_aFilter)
            {
                // A filter with zero or negative Iterations is skipped.
                for (int i = 0; i < filter.Iterations; i++)
                {
                    // The unlock and lock pair runs before every pass, including the first, not
                    // once per filter.
                    _bitmap.UnlockImage();
                    _bitmap.LockImage();

                    filter.Execute(_bitmap);
                }
            }

            return _bitmap;
        }
        
        /// <summary>
        /// Gets the enumerator.
        /// </summary>
        /// <returns></returns>
        public IEnumerator<IteratedFilter> GetEnumerator()
        {
            return (IEnumerator<IteratedFilter>)m_aFilter.GetEnumerator();
        }
        
        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // Each contained filter is cloned, so the copy's chain can be edited without touching
            // this one.
            MacroFilter filter = new MacroFilter();
            //take all my settings
            foreach (IteratedFilter myFilter in this.FilterList)
            {
                filter.FilterList.Add((IteratedFilter)myFilter.Clone());
            }
            return filter;
        }
    }
}
