/*
 * Performs a morphological closing in place: a Dilate and then an Erode, both built with the same
 * kernel and iteration count, run on the bitmap passed to Execute.
 */
using System;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Extensions: Closing 
    /// </summary>
    public class Close : BaseForeBackgroundColorFilter
    {
        /// <summary>
        /// A flat 3 x 3 kernel of ones, given to both Dilate and Erode.
        /// </summary>
        protected int[] m_aKernel = new int[] { 1, 1, 1, 
                                              1, 1, 1,
                                              1, 1, 1 
                                            };
        /// <summary>
        /// Passed as is to both Dilate and Erode.
        /// </summary>
        protected int m_nIterations = 1;

        #region construction
        public Close() {}

        public Close(int[] _aKernel, int _nIterations)
        {
            // The kernel array is kept by reference, and the copy constructor shares it too.
            m_aKernel = _aKernel;
            m_nIterations = _nIterations;
        }

        internal Close(Close _close)
        {
            m_aKernel = _close.m_aKernel;
            m_nIterations = _close.m_nIterations;
        }
        #endregion       

        #region properties
        public int Iterations
        {
            get { return m_nIterations; }
            set { m_nIterations = value;}
        }

        public int[] Kernel 
        { 
            get { return m_aKernel;}
            set { m_aKernel = value;}
        }
        #endregion

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            CloseImage(_bitmap, m_aKernel, m_nIterations);
            return _bitmap;
        }
        private static void CloseImage(UnsafeBitmap _bitmap, int[] _akernel, int _nIterations)
        {
            Dilate objClose = new Dilate(_akernel, _nIterations);
            Erode objOpen = new Erode(_akernel, _nIterations);

            // The order matters: dilating first gives a closing, while eroding first would give an
            // opening.
            objClose.Execute(_bitmap);
            objOpen.Execute(_bitmap);
            
        }
        #region ICloneable Members

        public override object Clone()
        {
            return new Close(this);
        }

        #endregion
    }
}
