/*
 * Referencias utilizadas de MSDN:
 * http://msdn.microsoft.com/en-us/library/ms379554(VS.80).aspx
 * http://msdn.microsoft.com/en-us/library/y1st9788(VS.80).aspx
 * http://msdn.microsoft.com/en-us/library/system.drawing.imaging.bitmapdata.aspx
 * http://msdn.microsoft.com/en-us/library/system.drawing.imaging.bitmapdata.height.aspx
 * http://msdn.microsoft.com/en-us/library/system.drawing.imaging.bitmapdata.width.aspx
 */
using System;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Applies a separate gamma curve to each of the red, green and blue channels through 256-entry
    /// lookup tables, changing pixels in place.
    /// </summary>
    public class Gamma : BaseImageFilter
    {
        public Gamma() : this(0.75, 0.75, 0.75) { }

        #region private members

        protected double red = 0;
        protected double green = 0;
        protected double blue = 0;

        #endregion //private members

        #region constructors

        public Gamma( double _red, double _green, double _blue )
        {
            red = _red;
            green = _green;
            blue = _blue;
        }

        internal Gamma( Gamma _gamma )
        {
            red = _gamma.Red;
            green = _gamma.Green;
            blue = _gamma.Blue;
        }

        #endregion //constructors

        #region properties

        public double Red
        {
            set { red = value; }
            get { return this.red; }
        }

        public double Green
        {
            set { green = value; }
            get { return this.green; }
        }

        public double Blue
        {
            set { blue = value; }
            get { return this.blue; }
        }

        #endregion //public properties

        #region methods

        #endregion //public methods

        /// <summary>
        /// Any channel gamma outside 0.2..5.0 returns the bitmap untouched, so an out-of-range
        /// value disables the whole filter rather than being clamped.
        /// </summary>
        public override UnsafeBitmap Execute( UnsafeBitmap _bitmap )
        {
            UnsafeBitmap b = _bitmap;

            // check
            if ( red < 0.2 || red > 5.0 )
                return _bitmap;
            if ( green < 0.2 || green > 5.0 )
                return _bitmap;
            if ( blue < 0.2 || blue > 5.0 )
                return _bitmap;

            byte[] redGamma = new byte[256];
            byte[] greenGamma = new byte[256];
            byte[] blueGamma = new byte[256];

            // calculate gamma arrays
            for ( int i = 0; i < 256; i++ )
            {
                // Output is 255 * (i/255)^(1/gamma), rounded by adding 0.5 and capped at 255; with
                // gamma 0.75 and i = 128 this gives about 103, so values below 1 darken mid-tones.
                redGamma[i] = (byte) Math.Min( 255, (int) ( 255.0 * Math.Pow( i / 255.0, 1.0 / red ) + 0.5 ) );
                greenGamma[i] = (byte) Math.Min( 255, (int) ( 255.0 * Math.Pow( i / 255.0, 1.0 / green ) + 0.5 ) );
                blueGamma[i] = (byte) Math.Min( 255, (int) ( 255.0 * Math.Pow( i / 255.0, 1.0 / blue ) + 0.5 ) );
            }

            //------------------------------------------------------------------
            // Lock the bitmap's bits.
            System.Drawing.Imaging.BitmapData bitmapData = b.BitmapData;
            int stride = bitmapData.Stride;
            IntPtr Scan0 = bitmapData.Scan0;

            int nWidth = b.Width;
            int nHeight = b.Height;

            unsafe
            {
                byte* p = (byte*) (void*) Scan0;

                // Padding bytes at the end of each row; skipping them keeps p on the first pixel
                // of the next row.
                int nOffset = ( stride - b.Width * b.BytesPerPixelCount );

                int bytes = b.BytesPerPixelCount;

                for ( int j = 0; j < nHeight; ++j )
                {
                    for ( int i = 0; i < nWidth; ++i )
                    {
                        // Pixel memory is in blue, green, red order, so index 2 is red and index 0
                        // is blue; any alpha byte is left as is.
                        p[2] = redGamma[p[2]];
                        p[1] = greenGamma[p[1]];
                        p[0] = blueGamma[p[0]];

                        p += bytes;
                    }
                    p += nOffset;
                }
            }
            //------------------------------------------------------------------
            return _bitmap;
        }

        //------------------------------------------------------------------
        #region ICloneable Members

        public override object Clone()
        {
            return new Gamma( this );
        }

        #endregion ICloneable Members

        //------------------------------------------------------------------
    }
}
