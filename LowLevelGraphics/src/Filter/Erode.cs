/*
 * Erodes the foreground of a binary bitmap in place, one layer of edge pixels per iteration.
 * ErodeImage forces the kernel centre to 1 and calls ErodeSingleIteration the requested number of
 * times. Each iteration walks the points from binary.GenerateForegroundEdge(). It keeps those
 * whose kernel neighbourhood touches a background-colored pixel, or all of them when the kernel is
 * all ones. The kept points are added to m_BackgroundEdgePixels and removed, and
 * GenerateForegroundEdgeFromBackgroundEdge then runs. After the last iteration,
 * GenerateBackgroundEdgeFromForegroundEdge runs once.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Erosion for binary images.
    /// </summary>
    public class Erode : BaseForeBackgroundColorFilter
    {
        // kernel
        protected int[] m_aKernel = new int[] { 1, 1, 1, 1, 1, 1, 1, 1, 1 };
        protected int m_nIterations = 1;

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="Erode"/> Klasse.
        /// </summary>
        public Erode()
            : base()
        {
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="Erode"/> Klasse.
        /// </summary>
        /// <param name="_aKernel">Der Kernel.</param>
        /// <param name="_nIterations">Anzahl Durchläufe.</param>
        public Erode(int[] _aKernel, int _nIterations)
            : base()
        {
            // Stores the caller's array itself, and ErodeImage writes kernel[4], so the caller
            // sees that change.
            m_aKernel = _aKernel;
            m_nIterations = _nIterations;
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="Erode" /> Klasse.
        /// </summary>
        /// <param name="_erode">Ds Erode.</param>
        internal Erode(Erode _erode)
            : base()
        {
            // Shares the kernel array with the source instance, so ErodeImage on either instance
            // writes the centre cell of both.
            this.m_aKernel = _erode.m_aKernel;
            this.m_nIterations = _erode.m_nIterations;
        }

        /// <summary>
        /// Der Kernel.
        /// </summary>
        public int[] Kernel
        {
            get
            {
                return m_aKernel;
            }
            set
            {
                m_aKernel = value;
            }
        }

        /// <summary>
        /// Anzahl Durchläufe.
        /// </summary>
        public int Iterations
        {
            get
            {
                return m_nIterations;
            }
            set
            {
                m_nIterations = value;
            }
        }

        /// <summary>
        /// Führt diesen Filter am Ausgangsbild aus.
        /// </summary>
        /// <param name="_bitmap">Das Ausgangs <see cref="UnsafeBitmap"/> Bild.</param>
        /// <returns></returns>
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap bitmap = _bitmap;
            ErodeImage(bitmap, m_aKernel, m_nIterations);

            // Returns the same object, since erosion happened in place.
            return _bitmap;
        }

        /// <summary>
        /// Returns true as soon as any kernel cell equal to 1 covers an in-bounds pixel of the
        /// background color. Cells are read row by row at index (y+1)*3+(x+1), so kernel must hold
        /// at least 9 entries. Neighbours outside the image never count as background.
        /// </summary>
        private bool KernelMatch(Point p, UnsafeBitmap pixels, int w, int h, int[] kernel)
        {
            int x, y;

            for (y = -1; y < 2; ++y)
            {
                for (x = -1; x < 2; ++x)
                {
                    if (kernel[(y + 1) * 3 + (x + 1)] == 1)
                    {
                        if (p.X + x >= 0 && p.X + x < w && p.Y + y >= 0 && p.Y + y < h)
                        {
                            if (pixels.GetPixel(p.X + x, p.Y + y) == m_ColorBackground)
                            {
                                return true;
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// True only when none of the first 9 entries is 0. Any non-zero value, such as 2, counts
        /// as set here, while KernelMatch tests for exactly 1.
        /// </summary>
        public bool KernelAll1s(int[] kernel)
        {
            for (int i = 0; i < 9; ++i)
            {
                if (kernel[i] == 0)
                    return false;
            }
            return true;
        }

        private void ErodeSingleIteration(UnsafeBitmap binary, int[] kernel)
        {
            // find all pixels in object that border background
            List<Point> matches = new List<Point>();
            System.Collections.IEnumerator iter = null;
            Point curPoint = Point.Empty;

            iter = binary.GenerateForegroundEdge();

            // With a full kernel, every edge point is taken without testing its neighbours.
            if (!KernelAll1s(kernel))
            {
                while (iter.MoveNext())
                {
                    curPoint = (Point)iter.Current;
                    if (KernelMatch(curPoint, binary, binary.Width, binary.Height, kernel))
                    {
                        binary.m_BackgroundEdgePixels.Add(curPoint);
                        matches.Add(curPoint);
                    }
                }
            }
            else
            {
                while (iter.MoveNext())
                {
                    curPoint = (Point)iter.Current;
                    binary.m_BackgroundEdgePixels.Add(curPoint);
                    matches.Add(curPoint);
                }
            }

            // remove all pixels that border background pixels
            iter = matches.GetEnumerator();
            // Removal starts only after the edge iterator is exhausted, so every point in this
            // iteration is matched before any RemovePixel call.
            while (iter.MoveNext())
            {
                binary.RemovePixel((Point)iter.Current);
            }

            // find all pixels that fall within the region of interest
            binary.GenerateForegroundEdgeFromBackgroundEdge();
        }

        public void ErodeImage(UnsafeBitmap binary, int[] kernel, int iterations)
        {
            int i;

            // Sets the centre cell in the passed array itself. KernelAll1s and KernelMatch read 9
            // entries, so kernel needs at least that many.
            kernel[4] = 1;

            // Zero or negative iterations skip erosion but still run the final
            // GenerateBackgroundEdgeFromForegroundEdge call.
            for (i = 0; i < iterations; ++i)
            {
                ErodeSingleIteration(binary, kernel);
            }

            binary.GenerateBackgroundEdgeFromForegroundEdge();
        }

        public override object Clone()
        {
            return new Erode(this);
        }
    }
}
