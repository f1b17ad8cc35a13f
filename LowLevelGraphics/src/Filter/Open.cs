/*
 * Runs Erode and then Dilate on the same bitmap in place, both with this filter's kernel and
 * iteration count. The order matters: swapping the two calls would make it a closing instead.
 */
using System;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Extensions: Opening (Erode, then Dilate), the counterpart of <see cref="Close"/>. It removes
    /// foreground specks smaller than the kernel and keeps larger shapes.
    /// </summary>
    public class Open : BaseForeBackgroundColorFilter
    {
        /// <summary>
        /// Nine ones, a full 3x3 square, given row by row.
        /// </summary>
        protected int[] m_aKernel = new int[] { 1, 1, 1,
                                              1, 1, 1,
                                              1, 1, 1
                                            };
        protected int m_nIterations = 1;

        #region construction
        public Open() {}

        public Open(int[] _aKernel, int _nIterations)
        {
            // The array is kept, not copied, so later changes to its elements show up here.
            m_aKernel = _aKernel;
            m_nIterations = _nIterations;
        }

        internal Open(Open _open)
        {
            // A clone shares the kernel array with the original.
            m_aKernel = _open.m_aKernel;
            m_nIterations = _open.m_nIterations;
        }
        #endregion

        #region properties
        public int Iterations
        {
            get { return m_nIterations; }
            set { m_nIterations = value; }
        }

        public int[] Kernel
        {
            get { return m_aKernel; }
            set { m_aKernel = value; }
        }
        #endregion

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            new Erode(m_aKernel, m_nIterations).Execute(_bitmap);
            new Dilate(m_aKernel, m_nIterations).Execute(_bitmap);
            return _bitmap;
        }

        #region ICloneable Members
        public override object Clone()
        {
            return new Open(this);
        }
        #endregion
    }
}
