/*
 * Holds a binary kernel of 0s and 1s, indexed [x, y], together with its width and height. Square
 * and Random replace the kernel outright. Translate, Reflect and Pair rework the existing kernel,
 * so Square or Random must run before them, because the kernel starts out null.
 */
namespace LowLevelGraphics.Filter
{
    using System;

    /// <summary>
    /// Description of StructuringElements.
    /// </summary>
    public class StructuringElements
    {
        #region Attributes
        private int m_nWidth = 2;
        private int m_nHeight = 2;
        private double m_dDegree = 0;
        private int[,] m_aKernel = null;
        #endregion

        #region Construction
        public StructuringElements()
        {
        }
        #endregion

        /// <summary>
        /// Sets both sides to the given size and fills every cell with 1; a size of 3 gives a 3 by
        /// 3 block of nine ones.
        /// </summary>
        public void Square(int _nWidth)
        {
            m_nHeight = _nWidth;
            m_nWidth = _nWidth;
            int[,] l_aKernel = new int[m_nWidth, m_nHeight];

            int nY = 0;
            int nX = 0;
            for (nY = 0; nY < m_nHeight; nY++)
            {
                for (nX = 0; nX < m_nWidth; nX++)
                {
                    l_aKernel[nX, nY] = 1;
                }
            }
            m_aKernel = l_aKernel;
        }

        public int Height
        {
            get
            {
                return m_nHeight;
            }
        }

        public int Width
        {
            get
            {
                return m_nWidth;
            }
        }

        /// <summary>
        /// Invalidates the kernel and generates a new random kernel.
        /// </summary>
        /// <param name="_nWidth">Kernel size X.</param>
        /// <param name="_nHeight">Kernel size Y.</param>
        public void Random(int _nWidth, int _nHeight)
        {
            m_nWidth = _nWidth;
            m_nHeight = _nHeight;
            m_aKernel = new int[m_nWidth, m_nHeight];

            // The seed multiplies the current millisecond by the instance hash, and the int
            // product wraps silently on overflow.
            int nSeed = DateTime.Now.Millisecond * this.GetHashCode();
            System.Random l_random = new System.Random(nSeed);
            for (int nY = 0; nY < m_nHeight; nY++)
            {
                for (int nX = 0; nX < m_nWidth; nX++)
                {
                    // Next(0, 2) returns 0 or 1, so each cell ends up either set or cleared.
                    m_aKernel[nX, nY] = l_random.Next(0, 2);
                }
            }
        }

        public void Translate(int nX, int nY)
        {
            int[,] l_aKernel = CopyKernel();
            for (int y = 0; y < m_nHeight; y++)
                for (int x = 0; x < m_nWidth; x++)
                {
                    int nSourceX = x + nX;
                    int nSourceY = y + nY;
                    // Each cell takes the value found at offset (nX, nY), and cells whose source
                    // falls outside the kernel become 0. With width 3 and nX = 1, row values a b c
                    // become b c 0, so positive offsets shift the pattern left and up.
                    m_aKernel[x, y] = (nSourceX >= 0 && nSourceX < m_nWidth && nSourceY >= 0 && nSourceY < m_nHeight) ? l_aKernel[nSourceX, nSourceY] : 0;
                }
        }

        /// <summary>
        /// The snapshot lets Translate and Reflect read the old values while they overwrite
        /// m_aKernel in place.
        /// </summary>
        protected int[,] CopyKernel()
        {
            int[,] returnObject = new int[m_nWidth, m_nHeight];
            for (int y = 0; y < m_nHeight; y++)
                for (int x = 0; x < m_nWidth; x++)
                {
                    returnObject[x, y] = m_aKernel[x, y];
                }
            return returnObject;
        }

        public void Reflect()
        {
            int[,] l_aKernel = CopyKernel();
            for (int y = 0; y < m_nHeight; y++)
                for (int x = 0; x < m_nWidth; x++)
                {
                    // Reading from the mirrored index on both axes turns the pattern by 180
                    // degrees; in a 2 by 2 kernel, [0,0] swaps with [1,1].
                    m_aKernel[x, y] = l_aKernel[(m_nWidth - 1 - x), (m_nHeight - 1 - y)];
                }
        }

        public int[,] Kernel
        {
            get
            {
                return m_aKernel;
            }
        }

        public void Diamond(int _nRadius)
        {
        }
        public void Line(int _nLen, double _dDegree)
        {
        }
        public void Octagon(int _nRadius)
        {
        }
        public void Disk(int _nRadius)
        {
        }
        public void Ball(int _nR, int _nHeight)
        {
        }
        public void PeriodicLine()
        {
        }
        /// <summary>
        /// Sets [0,0] and [_nX, _nY] to 1 inside the current kernel and leaves all other cells as
        /// they were; the point must lie within Width and Height.
        /// </summary>
        public void Pair(int _nX, int _nY)
        {
            m_aKernel[0, 0] = 1;
            m_aKernel[_nX, _nY] = 1;
        }
        public void Arbitrary()
        {
        }
    }
}
