/*
 * Sharpens through a blur-and-combine chain. unsharp_image clones the input and blurs the clone
 * ten times with GaussianBlur(12). It subtracts the original per channel, clamped at 0, and scales
 * that difference by the level. It then adds the original back, clamped at 255. Execute copies the
 * result into the caller's bitmap and disposes the temporary.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace LowLevelGraphics.Filter
{
    public class Unsharp : BaseImageFilter
    {
        /// <summary>
        /// Default level 0.4.
        /// </summary>
        public Unsharp() : this( 0.4f )
        {

        }

        /// <summary>
        /// The float literal 0.4f widens to about 0.4000000059604645, not exactly 0.4.
        /// </summary>
        protected double m_dKUnsharp = 0.4f;
        protected int[,] m_aKernel = new int[,] { { 1, 1, 1 },
                                                  { 1, 1, 1 },
                                                  { 1, 1, 1 } };

        public Unsharp( double _kUnsharp )
        {
            m_dKUnsharp = _kUnsharp;
        }

        internal Unsharp( Unsharp _unsharp )
        {
            m_dKUnsharp = _unsharp.m_dKUnsharp;
            // The kernel array is shared by reference with the source instance.
            m_aKernel  = _unsharp.m_aKernel;
        }

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap unsafeBitmap = unsharp_image( _bitmap, m_dKUnsharp );

            // The output is copied into _bitmap so the caller's instance holds it. The temporary
            // is disposed only after the copy.
            BitmapFunctions.CopyUnsafe( unsafeBitmap, _bitmap );
            unsafeBitmap.Dispose();

            return _bitmap;
        }

        public int[,] Kernel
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

        public double Level
        {
            get
            {
                return m_dKUnsharp;
            }
            set
            {
                m_dKUnsharp = value;
            }
        }

        protected UnsafeBitmap PixelSubtraction( UnsafeBitmap _bitmap1, UnsafeBitmap _bitmap2 )
        {
            // Works on a clone, so neither input changes. The size comes from the first bitmap, so
            // the second must be at least as large for its GetPixel calls.
            UnsafeBitmap unsafeBitmap = (UnsafeBitmap)_bitmap1.Clone();

            int y = 0;
            int x = 0;

            int width             = _bitmap1.Width;
            int height            = _bitmap1.Height;
            Color colourBitmap1  = Color.Transparent;
            Color colourBitmap2  = Color.Transparent;
            int r    = 0;
            int g  = 0;
            int b   = 0;
            int r2 = 0;
            int g2 = 0;
            int b2 = 0;

            for( y = 0; y < height; y++ )
            {
                for( x = 0; x < width; x++ )
                {
                    colourBitmap1 = _bitmap1.GetPixel( x, y );
                    r  = colourBitmap1.R;
                    g  = colourBitmap1.G;
                    b   = colourBitmap1.B;

                    colourBitmap2 = _bitmap2.GetPixel( x, y );
                    r2 = colourBitmap2.R;
                    g2 = colourBitmap2.G;
                    b2 = colourBitmap2.B;

                    // First minus second, with negatives clamped to 0. For example, 100 - 130
                    // gives 0 and 130 - 100 gives 30. In unsharp_image the first operand is the
                    // blurred copy.
                    int rr = r - r2;
                    int gg = g - g2;
                    int bb = b - b2;

                    if ( rr < 0 ) { rr = 0; }
                    if ( gg < 0 ) { gg = 0; }
                    if ( bb < 0 ) { bb = 0; }
			
                    // Three-argument FromArgb sets alpha to 255, so the input alpha is dropped.
                    unsafeBitmap.SetPixel( x, y, Color.FromArgb( rr, gg, bb ) );
                }
            }
            return unsafeBitmap;
        }

        protected UnsafeBitmap PixelAddition( UnsafeBitmap _bitmap1, UnsafeBitmap _bitmap2 )
        {
            // Works on a clone; sums above 255 are clamped. For example, 200 + 80 gives 255.
            UnsafeBitmap unsafeBitmap = (UnsafeBitmap)_bitmap1.Clone();
            int v = 0;
            int n = 0;
            int width  = _bitmap1.Width;
            int height = _bitmap1.Height;
            Color c1  = Color.Transparent;
            Color c2  = Color.Transparent;

            int R1 = 0;
            int G1 = 0;
            int B1 = 0;
            int R2 = 0;
            int G2 = 0;
            int B2 = 0;

            for ( v = 0; v < height; ++v )
            {
                for ( n = 0; n < width; ++n )
                {
                    // Pixel1 + Pixel2
                    c1 = _bitmap1.GetPixel ( n, v );
                    R1  = c1.R;
                    G1  = c1.G;
                    B1   = c1.B;

                    c2 = _bitmap2.GetPixel( n, v );
                    R2 = c2.R;
                    G2 = c2.G;
                    B2 = c2.B;

                    int RR = R1 + R2;
                    int GG = G1 + G2;
                    int BB = B1 + B2;

                    if ( RR > 255 ) { RR = 255; }
                    if ( GG > 255 ) { GG = 255; }
                    if ( BB > 255 ) { BB = 255; }

                    unsafeBitmap.SetPixel( n, v, Color.FromArgb( RR, GG, BB ) );
                }
            }
            return unsafeBitmap;
        }

        /// <summary>
        /// Scales in place and returns the same object. A negative k gives negative channels, which
        /// Color.FromArgb rejects with ArgumentException.
        /// </summary>
        protected UnsafeBitmap PixelMultiplication( UnsafeBitmap _bitmap, double k )
        {
            int i = 0;
            int j = 0;
            int width        = _bitmap.Width;
            int height       = _bitmap.Height;
            int R2     = 0;
            int G2   = 0;
            int B2    = 0;
            Color color = Color.Transparent;

            for ( i = 0; i < height; ++i )
            {
                for ( j = 0; j < width; j++ )
                {
                    color = _bitmap.GetPixel( j, i );

                    // The cast truncates toward zero. For example, 25 * 0.4000000059604645 is just
                    // over 10 and becomes 10.
                    R2   = (int)( color.R * k );
                    G2 = (int)( color.G * k );
                    B2  = (int)( color.B * k );
			
                    if ( R2 > 255 ) { R2 = 255; }
                    if ( G2 > 255 ) { G2 = 255; }
                    if ( B2 > 255 ) { B2 = 255; }
			
                    _bitmap.SetPixel( j, i, Color.FromArgb( R2, G2, B2 ) );
                }
            }
            return _bitmap;
        }

        protected UnsafeBitmap unsharp_image( UnsafeBitmap _bitmap, double k )
        {
            // The clone is blurred in place ten times, leaving _bitmap untouched for the later
            // steps.
            UnsafeBitmap cl = (UnsafeBitmap)_bitmap.Clone();
            for ( int counter = 0; counter < 10; ++counter )
            {
                new GaussianBlur( 12 ).Execute( cl );
            }

            // Worked pixel with level 0.4. If the original is 100 and the blur 130, the difference
            // is 30, scaled to 12, and the result is 112. If the original is 130 and the blur 100,
            // the difference clamps to 0 and the pixel stays 130.
            cl = PixelSubtraction( cl, _bitmap );

            cl = PixelMultiplication( cl, k );

            cl = PixelAddition( cl, _bitmap );

            // Returns a new bitmap. Execute copies it into the caller's bitmap and then disposes
            // it.
            return cl;
		}

        public override object Clone()
        {
            return new Unsharp( this );
        }
    }
}
