/*
 * Detects edges by copying one of three 3x3 kernels, chosen by mode, into a CConvMatrix and
 * running Convolution3x3 on the bitmap in place. Each kernel list holds three rows followed by a
 * pair giving Factor and Offset. All three kernels use factor 1 and offset 0, and their weights
 * sum to zero, so uniform areas produce 0 before any handling inside Convolution3x3.
 */
using System.Collections.Generic;

namespace LowLevelGraphics.Filter
{
    public class Sobel : BaseImageFilter
    {
        /// <summary>
        /// The middle row, new int[3], is all zeros; this kernel responds to changes between the
        /// top and bottom rows.
        /// </summary>
        protected List<int[]> aIntHorizontal = new List<int[]> { new int[] { -1, -2, -1 }, new int[3], new int[] { 1, 2, 1 }, new int[] { 1, 0 } };
        protected List<int[]> aIntVertical = new List<int[]> { new int[] { -1, 0, 1 }, new int[] { -2, 0, 2 }, new int[] { -1, 0, 1 }, new int[] { 1, 0 } };
        /// <summary>
        /// This kernel weighs the bottom-right against the top-left, so it responds along the
        /// diagonal.
        /// </summary>
        protected List<int[]> aIntDiagonal = new List<int[]> { new int[] { -2, -1, 0 }, new int[] { -1, 0, 1 }, new int[] { 0, 1, 2 }, new int[] { 1, 0 } };
        /// <summary>
        /// Filled by the parameterless constructor, which the other constructors chain to. Any mode
        /// other than these three makes the lookup in Execute throw KeyNotFoundException.
        /// </summary>
        protected Dictionary<Sobel_Mode, List<int[]>> m_aSobelMode = new Dictionary<Sobel_Mode, List<int[]>>();

        protected Sobel_Mode m_Sobel_Mode = Sobel_Mode.DIAGONAL;

        public Sobel()
        {
            m_aSobelMode.Add( Sobel_Mode.VERTICAL, aIntVertical );
            m_aSobelMode.Add( Sobel_Mode.HORIZONTAL, aIntHorizontal );
            m_aSobelMode.Add( Sobel_Mode.DIAGONAL, aIntDiagonal );
        }

        public Sobel(Sobel_Mode _mode)
            : this()
        {
            m_Sobel_Mode = _mode;
        }

        internal Sobel( Sobel _sobel )
            : this()
        {
            m_Sobel_Mode = _sobel.m_Sobel_Mode;
        }


        public Sobel_Mode Mode
        {
            get { return m_Sobel_Mode; }
            set { m_Sobel_Mode = value; }
        }

        public override UnsafeBitmap Execute( UnsafeBitmap _bitmap )
        {
            CConvMatrix matrix = new CConvMatrix();
            List<int[]> aSobelMatrix = m_aSobelMode[ m_Sobel_Mode ];
            matrix.TopLeft = aSobelMatrix[ 0 ][ 0 ];
            matrix.TopMid = aSobelMatrix[ 0 ][ 1 ];
            matrix.TopRight = aSobelMatrix[ 0 ][ 2 ];

            matrix.MidLeft = aSobelMatrix[ 1 ][ 0 ];
            matrix.Pixel = aSobelMatrix[ 1 ][ 1 ];
            matrix.MidRight = aSobelMatrix[ 1 ][ 2 ];

            matrix.BottomLeft = aSobelMatrix[ 2 ][ 0 ];
            matrix.BottomMid = aSobelMatrix[ 2 ][ 1 ];
            matrix.BottomRight = aSobelMatrix[ 2 ][ 2 ];

            // The fourth array supplies Factor, then Offset.
            matrix.Factor = aSobelMatrix[ 3 ][ 0 ];
            matrix.Offset = aSobelMatrix[ 3 ][ 1 ];

            Convolution3x3 filter = new Convolution3x3( matrix );
            filter.Execute( _bitmap );

            return _bitmap;
        }

        public override object Clone()
        {
            return new Sobel( this );
        }
    }
}
