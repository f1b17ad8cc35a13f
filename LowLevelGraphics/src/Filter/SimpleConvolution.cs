/*
 * Applies a 3x3 mask with raw pointers. It reads from a clone of the bitmap and writes into the
 * original's buffer, so every output is computed from unmodified source values. Each channel
 * result is the weighted sum divided by Factor plus Offset, clamped to 0..255. The pointers step
 * three bytes per pixel, matching a 24-bit layout. The outermost rows and columns are never
 * written.
 */
using System;
using System.Drawing.Imaging;

namespace LowLevelGraphics.Filter
{
    public class SimpleConvolution : BaseImageFilter
    {
        /// <summary>
        /// The default mask has every weight set to 1.
        /// </summary>
        public SimpleConvolution()
            : this( new CSharpMask() )
        {
            m_Mask.SetAll( 1 );
        }

        CSharpMask m_Mask = null;

        public SimpleConvolution( CSharpMask _m )
        {
            m_Mask = _m;
        }

        internal SimpleConvolution( SimpleConvolution _simpleConvolution )
        {
            // The clone shares the same mask object, so changes made through either filter affect
            // both.
            m_Mask = _simpleConvolution.m_Mask;
        }

        public override UnsafeBitmap Execute( UnsafeBitmap _bitmap )
        {
            SimpleConv( _bitmap, m_Mask );

            return _bitmap;
        }

        protected unsafe UnsafeBitmap SimpleConv( UnsafeBitmap _bitmap, CSharpMask sharpMask )
        {
            // A zero Factor returns the bitmap untouched, avoiding the division below.
            if ( sharpMask.Factor == 0 ) return _bitmap;

            // Reads come from this copy so that values already written to the result never feed
            // later windows.
            var sourceBitmap = ( UnsafeBitmap )_bitmap.Clone();

            BitmapData sourceData = sourceBitmap.BitmapData;
            BitmapData resultData = _bitmap.BitmapData;

            int nStride = sourceData.Stride;
            int nStrideTwice = nStride * 2;
            IntPtr sourceScan0 = sourceData.Scan0;
            IntPtr resultScan0 = resultData.Scan0;
            byte* pSourcePixel = (byte*)(void*)sourceScan0; //pointers to the byte buffer points to the 
            byte* pResultPixel = (byte*)(void*)resultScan0;

            // Padding bytes at the end of each row. For example, width 5 at 3 bytes per pixel uses
            // 15 bytes, so a stride of 16 leaves 1.
            int nHelper = ( nStride - ( sourceBitmap.Width ) * ( sourceBitmap.BytesPerPixelCount ) );

            // for the last pixel in each strip at the top and bottom edge, there is less then three pixels to consider
            int sourceBitmapWidthMinusSaveAreaOnBothEdges = sourceBitmap.Width - 2;
            int sourceBitmapHeightMinusSaveAreaOnBothEdges = sourceBitmap.Height - 2;

            int nPixelValue;
            // There are Height - 2 rows and Width - 2 columns of window positions. The pointer
            // sits on the window's top-left pixel, and results go to the centre pixel (nStride
            // plus 3..5), so the borders stay as they were.
            for ( int i = 0; i < sourceBitmapHeightMinusSaveAreaOnBothEdges; ++i )
            {
                for ( int j = 0; j < sourceBitmapWidthMinusSaveAreaOnBothEdges; ++j )
                {
                    // Offsets 2, 5 and 8 are the same byte in three adjacent pixels. Adding
                    // nStride and nStrideTwice moves to the window's middle and bottom rows, and
                    // the result lands in the centre pixel's byte 2.
                    nPixelValue = ( ( ( pSourcePixel[ 2 ] * sharpMask.TopLeft ) + ( pSourcePixel[ 5 ] * sharpMask.TopMiddle ) + ( pSourcePixel[ 8 ] * sharpMask.TopRight ) +
                                      ( pSourcePixel[ nStride + 2 ] * sharpMask.MiddleLeft ) + ( pSourcePixel[ nStride + 5 ] * sharpMask.Pixel ) + ( pSourcePixel[ nStride + 8 ] * sharpMask.MiddleRight ) +
                                      ( pSourcePixel[ nStrideTwice + 2 ] * sharpMask.BottomLeft ) + ( pSourcePixel[ nStrideTwice + 5 ] * sharpMask.BottomMiddle ) + ( pSourcePixel[ nStrideTwice + 8 ] * sharpMask.BottomRight ) ) / sharpMask.Factor ) + sharpMask.Offset;

                    if ( nPixelValue < 0 ) nPixelValue = 0;
                    if ( nPixelValue > 255 ) nPixelValue = 255;
                    pResultPixel[ 5 + nStride ] = ( byte )nPixelValue;

                    // Same sum for byte 1 of each pixel (offsets 1, 4 and 7).
                    nPixelValue = ( ( ( pSourcePixel[ 1 ] * sharpMask.TopLeft ) + ( pSourcePixel[ 4 ] * sharpMask.TopMiddle ) + ( pSourcePixel[ 7 ] * sharpMask.TopRight ) +
                                      ( pSourcePixel[ 1 + nStride ] * sharpMask.MiddleLeft ) + ( pSourcePixel[ 4 + nStride ] * sharpMask.Pixel ) + ( pSourcePixel[ 7 + nStride ] * sharpMask.MiddleRight ) +
                                      ( pSourcePixel[ 1 + nStrideTwice ] * sharpMask.BottomLeft ) + ( pSourcePixel[ 4 + nStrideTwice ] * sharpMask.BottomMiddle ) + ( pSourcePixel[ 7 + nStrideTwice ] * sharpMask.BottomRight ) ) / sharpMask.Factor ) + sharpMask.Offset;

                    if ( nPixelValue < 0 ) nPixelValue = 0;
                    if ( nPixelValue > 255 ) nPixelValue = 255;
                    pResultPixel[ 4 + nStride ] = ( byte )nPixelValue;

                    // Same sum for byte 0 of each pixel (offsets 0, 3 and 6).
                    nPixelValue = ( ( ( pSourcePixel[ 0 ] * sharpMask.TopLeft ) + ( pSourcePixel[ 3 ] * sharpMask.TopMiddle ) +
                                      ( pSourcePixel[ 6 ] * sharpMask.TopRight ) + ( pSourcePixel[ 0 + nStride ] * sharpMask.MiddleLeft ) +
                                      ( pSourcePixel[ 3 + nStride ] * sharpMask.Pixel ) + ( pSourcePixel[ 6 + nStride ] * sharpMask.MiddleRight ) +
                                      ( pSourcePixel[ 0 + nStrideTwice ] * sharpMask.BottomLeft ) + ( pSourcePixel[ 3 + nStrideTwice ] * sharpMask.BottomMiddle ) +
                                      ( pSourcePixel[ 6 + nStrideTwice ] * sharpMask.BottomRight ) ) / sharpMask.Factor ) + sharpMask.Offset;

                    if ( nPixelValue < 0 ) nPixelValue = 0;
                    if ( nPixelValue > 255 ) nPixelValue = 255;
                    pResultPixel[ 3 + nStride ] = ( byte )nPixelValue;
                    // Slides the window one pixel to the right.
                    pSourcePixel += 3;
                    pResultPixel += 3;
                }

                // The pointer has moved 3 × (Width - 2) bytes in this row, so adding the padding
                // plus 6 lands on the next row's start. For width 5 and stride 16 that is 9 + 1 +
                // 6 = 16.
                pSourcePixel += nHelper + 6;
                pResultPixel += nHelper + 6;
            }

            // Only the temporary source copy is released; the result lives in the caller's bitmap.
            sourceBitmap.Dispose();

            return _bitmap;
        }

        public override object Clone()
        {
            return new SimpleConvolution( this );
        }
    }
}
