using System.Collections.Generic;
using System.Drawing;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Dilation for binary images, the counterpart of <see cref="Erode"/>: each pass turns every
    /// background pixel that has a foreground neighbour selected by the 3x3 kernel into
    /// foreground.
    /// </summary>
    public class Dilate : BaseForeBackgroundColorFilter
    {
        // kernel
        protected int[] m_aKernel = new int[] { 1, 1, 1, 1, 1, 1, 1, 1, 1 };
        protected int m_nIterations = 1;

        #region construction
        public Dilate()
            : base()
        {
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="Dilate"/> Klasse.
        /// </summary>
        /// <param name="_aKernel">Der Kernel (row-major, centre at index 4).</param>
        /// <param name="_nIterations">Anzahl Durchläufe.</param>
        public Dilate(int[] _aKernel, int _nIterations)
            : base()
        {
            m_aKernel = _aKernel;
            m_nIterations = _nIterations;
        }

        internal Dilate(Dilate _dilate)
            : base()
        {
            this.m_aKernel = _dilate.m_aKernel;
            this.m_nIterations = _dilate.m_nIterations;
        }
        #endregion

        #region properties
        public int[] Kernel
        {
            get { return m_aKernel; }
            set { m_aKernel = value; }
        }

        public int Iterations
        {
            get { return m_nIterations; }
            set { m_nIterations = value; }
        }
        #endregion

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            DilateImage(_bitmap, m_aKernel, m_nIterations);
            return _bitmap;
        }

        /// <summary>
        /// True if any neighbour selected by the kernel lies inside the image and has the
        /// foreground colour.
        /// </summary>
        private bool KernelMatch(Point p, UnsafeBitmap pixels, int w, int h, int[] kernel)
        {
            for (int y = -1; y < 2; ++y)
            {
                for (int x = -1; x < 2; ++x)
                {
                    if (kernel[(y + 1) * 3 + (x + 1)] == 1
                        && p.X + x >= 0 && p.X + x < w && p.Y + y >= 0 && p.Y + y < h
                        && pixels.GetPixel(p.X + x, p.Y + y) == m_ColorForeground)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// All matches are collected before any pixel is set, so each pass grows the shape by at
        /// most one layer.
        /// </summary>
        private void DilateSingleIteration(UnsafeBitmap binary, int[] kernel)
        {
            // background pixels that border the object
            binary.GenerateForegroundEdge();
            binary.GenerateBackgroundEdgeFromForegroundEdge();

            List<Point> matches = new List<Point>();
            foreach (Point curPoint in binary.m_BackgroundEdgePixels)
            {
                if (KernelMatch(curPoint, binary, binary.Width, binary.Height, kernel))
                {
                    matches.Add(curPoint);
                }
            }

            foreach (Point curPoint in matches)
            {
                binary.SetPixel(curPoint, m_ColorForeground);
            }
        }

        public void DilateImage(UnsafeBitmap binary, int[] kernel, int iterations)
        {
            for (int i = 0; i < iterations; ++i)
            {
                DilateSingleIteration(binary, kernel);
            }
        }

        public override object Clone()
        {
            return new Dilate(this);
        }
    }
}
