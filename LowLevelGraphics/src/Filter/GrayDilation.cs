/*
 * Grey-level dilation with a 3x3 neighbourhood: each interior pixel becomes the largest value
 * among the neighbours that the selection mask enables. Execute reads from a clone and writes into
 * the bitmap it receives, so values written earlier in the pass never feed into later
 * neighbourhoods. The pointer arithmetic assumes 3 bytes per pixel and only the first byte of each
 * neighbour is compared. The outermost rows and columns are not visited and keep their values.
 */
using System;
using System.Windows.Forms;

namespace LowLevelGraphics.Filter
{
    public class GrayDilation : BaseImageFilter
    {
        /// <summary>
        /// The default mask of all ones uses the full 3x3 neighbourhood.
        /// </summary>
        public GrayDilation() : this(new Byte[3,3] { { 1, 1, 1 }, { 1, 1, 1 }, { 1, 1, 1 } }) { }

        #region members

        /// <summary>
        /// Mask indexed [row, col] relative to the window's top-left; a 0 entry leaves that
        /// neighbour out of the maximum.
        /// </summary>
        protected Byte[,] m_aSelection = null;

        #endregion //members

        #region constructors

        public GrayDilation( Byte[,] _sele )
        {
            m_aSelection = _sele;
        }

        internal GrayDilation( GrayDilation _grayDilation )
        {
            // The clone gets the same array reference, so changing mask entries through one filter
            // also changes them for the other.
            m_aSelection = _grayDilation.m_aSelection;
        }

        #endregion //constructors

        #region properties

        public Byte[,] Selection
        {
            get { return m_aSelection; }
            set { m_aSelection = value; }
        }

        #endregion // properties

        #region methods

        public override UnsafeBitmap Execute( UnsafeBitmap _bitmap )
        {
            // The unmodified copy that all neighbourhood reads come from; it is disposed after the
            // pass.
            UnsafeBitmap b2 = (UnsafeBitmap) _bitmap.Clone();

            //--------------------------------------------------------
            System.Drawing.Imaging.BitmapData bmpData1 = b2.BitmapData;
            System.Drawing.Imaging.BitmapData bmpData = _bitmap.BitmapData;

            Byte[,] s = m_aSelection;

            unsafe
            {
                // get bitmap data
                Byte* readerPointer = (Byte*) (void*) bmpData1.Scan0;
                Byte* writerPointer = (Byte*) (void*) bmpData.Scan0;

                // move pointer through the data with an offset
                readerPointer = readerPointer + bmpData.Stride + 3;
                // Both pointers start at pixel (1,1), one stride down and 3 bytes right. The
                // reader uses the target's stride, so the copy is assumed to have the same row
                // layout.
                writerPointer = writerPointer + bmpData.Stride + 3;

                // calculate offset
                int offset = bmpData.Stride - ( bmpData.Width * 3 );

                // offset is the row padding, stride minus 3 bytes times width. y and x run from 1
                // to size−2, so every 3x3 window stays inside the image.
                for ( int y = 1; y < bmpData.Height - 1; ++y )
                {
                    for ( int x = 1; x < bmpData.Width - 1; ++x )
                    {
                        // Top-left byte of the window around the current reader pixel. Neighbour
                        // (row, col) sits at row·stride + col·3 from it.
                        Byte* pstart = readerPointer - bmpData.Stride - 3;
                        Byte max = 0;

                        for ( int row = 0; row < 3; ++row )
                            for ( int col = 0; col < 3; ++col )
                            {
                                // Only byte 0 of each neighbour (blue in BGR order) is compared.
                                // This gives the grey value when all three channels are equal. The
                                // mask is checked only after the comparison succeeds, and a masked
                                // cell simply does not update max.
                                if ( max < pstart[bmpData.Stride * row + col * 3] )
                                {
                                    if ( s[row, col] == 0 )
                                        continue;
                                    max = pstart[bmpData.Stride * row + col * 3];
                                }
                            }

                        // set colors
                        writerPointer[2] = writerPointer[1] = writerPointer[0] = max;

                        // set pointer to next pixel
                        readerPointer = readerPointer + 3;
                        writerPointer = writerPointer + 3;
                    }
                    // After the inner loop the pointer is on the last column. Adding 6 plus the
                    // padding steps over that pixel (3), the padding, and the first pixel of the
                    // next row (3). For example, with width 5 and stride 16 the offset is 1, and
                    // x=4 of one row moves to x=1 of the next.
                    readerPointer = readerPointer + offset + 6;
                    writerPointer = writerPointer + offset + 6;
                }
            }
            b2.Dispose();

            return _bitmap;
        }

        #region ICloneable Members

        public override object Clone()
        {
            return new GrayDilation( this );
        }

        #endregion ICloneable Members

        #endregion //methods
    }
}
