/*
 * Converts a bitmap to grey in place. The current mode picks a per-pixel function from a
 * dictionary of delegates that the constructor builds; GrayScaleConvert walks the raw bytes,
 * passes R, G and B to that function and writes the result into all three channels. The
 * ENHANCED_LIGHTNESS_MODEL mode takes a separate route that rescales each pixel's brightness
 * between the image's darkest and lightest luminance. The custom and colour-filter modes all use
 * the red, green and blue factors and the divisor, which callers can set.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using LowLevelGraphics.Histograms;

namespace LowLevelGraphics.Filter
{
    public class GrayScale : BaseImageFilter
    {
        /// <summary>
        /// Maps hue degrees (0–360) onto 0–255; for example, 180° gives 127.5, which the byte cast
        /// later truncates to 127.
        /// </summary>
        private const double m_dHueFactor = 255.0 / 360.0;

        /// <summary>
        /// Signature shared by every per-pixel function: channel values in, grey level out as a
        /// double.
        /// </summary>
        protected delegate double GrayScaleCalc( int _nR, int _nG, int _nB );

        public GrayScale() : this( GRAYSCALE.DEFAULT ) { }

        /// <summary>
        /// The divisor is 256, so factors that sum to 256 keep white at 255.
        /// </summary>
        public GrayScale( int _nRedFactor, int _nGreenFactor, int _nBlueFactor ) : this( _nRedFactor, _nGreenFactor, _nBlueFactor, 256 ) { }

        protected GRAYSCALE M_GRAYSCALE = GRAYSCALE.DEFAULT;
        /// <summary>
        /// Mode-to-function table filled by the GRAYSCALE constructor. A mode with no entry makes
        /// the indexer in GrayScaleConvert throw KeyNotFoundException; the enhanced lightness mode
        /// never reaches that lookup.
        /// </summary>
        protected Dictionary<GRAYSCALE, Delegate> m_aMode = new Dictionary<GRAYSCALE, Delegate>();
        /// <summary>
        /// The defaults 77, 151 and 28 sum to 256 and approximate 0.299/0.587/0.114 in steps of
        /// 1/256.
        /// </summary>
        protected int m_nRedFactor = 77;
        protected int m_nGreenFactor = 151;
        protected int m_nBlueFactor = 28;
        protected int m_nDivisor = 256;

        /// <summary>
        /// Chains to the mode constructor first so the delegate table exists, then stores the
        /// factors that GrayScaleCustom reads.
        /// </summary>
        public GrayScale( int _nRedFactor, int _nGreenFactor, int _nBlueFactor, int _nDivisor ) : this( GRAYSCALE.CUSTOM )
        {
            M_GRAYSCALE = GRAYSCALE.CUSTOM;
            m_nRedFactor = _nRedFactor;
            m_nGreenFactor = _nGreenFactor;
            m_nBlueFactor = _nBlueFactor;
            m_nDivisor = _nDivisor;
        }

        /// <summary>
        /// Several filter modes map to functions with the identical weighted-sum formula, so they
        /// differ only by the factors and divisor the caller sets. Y is routed to GrayScale1.
        /// </summary>
        public GrayScale( GRAYSCALE _GRAYSCALE )
        {
            M_GRAYSCALE = _GRAYSCALE;

            m_aMode.Add( GRAYSCALE.DEFAULT, new GrayScaleCalc( GrayScale1 ) );
            m_aMode.Add( GRAYSCALE.GRAYSCALE1, new GrayScaleCalc( GrayScale1 ) );
            m_aMode.Add( GRAYSCALE.GRAYSCALE2, new GrayScaleCalc( GrayScale2 ) );
            m_aMode.Add( GRAYSCALE.GRAYSCALE_MEDIAN, new GrayScaleCalc( GrayScaleMedian ) );
            m_aMode.Add( GRAYSCALE.GRAYSCALE_MEAN, new GrayScaleCalc( GrayScaleMean ) );
            m_aMode.Add( GRAYSCALE.GRAYSCALE_MINCHANNEL, new GrayScaleCalc( GrayScaleMinChannel ) );
            m_aMode.Add( GRAYSCALE.GRAYSCALE_MAXCHANNEL, new GrayScaleCalc( GrayScaleMaxChannel ) );
            m_aMode.Add( GRAYSCALE.GRAYSCALE_BRIGHTNESS, new GrayScaleCalc( GrayScaleBrightness ) );
            m_aMode.Add( GRAYSCALE.GRAYSCALE_SATURATION, new GrayScaleCalc( GrayScaleSaturation ) );
            m_aMode.Add( GRAYSCALE.GRAYSCALE_RED_CHANNEL, new GrayScaleCalc( GrayScaleRedChannel ) );
            m_aMode.Add( GRAYSCALE.GRAYSCALE_GREEN_CHANNEL, new GrayScaleCalc( GrayScaleGreenChannel ) );
            m_aMode.Add( GRAYSCALE.GRAYSCALE_BLUE_CHANNEL, new GrayScaleCalc( GrayScaleBlueChannel ) );
            m_aMode.Add( GRAYSCALE.GRAYSCALE_HUE, new GrayScaleCalc( GrayScaleHue ) );
            m_aMode.Add( GRAYSCALE.CUSTOM, new GrayScaleCalc( GrayScaleCustom ) );
            m_aMode.Add( GRAYSCALE.ORANGE_FILTER, new GrayScaleCalc( GrayScaleOrangeFilter ) );
            m_aMode.Add( GRAYSCALE.RED_FILTER, new GrayScaleCalc( GrayScaleRedFilter ) );
            m_aMode.Add( GRAYSCALE.BLUE_FILTER, new GrayScaleCalc( GrayScaleBlueFilter ) );
            m_aMode.Add( GRAYSCALE.GREEN_FILTER, new GrayScaleCalc( GrayScaleGreenFilter ) );
            m_aMode.Add( GRAYSCALE.YELLOW_FILTER, new GrayScaleCalc( GrayScaleYellowFilter ) );
            m_aMode.Add( GRAYSCALE.INFRARE, new GrayScaleCalc( GrayScaleInfrareFilter ) );
            m_aMode.Add( GRAYSCALE.BT709, new GrayScaleCalc( BT709 ) );
            m_aMode.Add( GRAYSCALE.Y, new GrayScaleCalc( GrayScale1 ) );
        }

        /// <summary>
        /// The chained call builds a new delegate table bound to this instance. Because of that,
        /// the copied factors are the ones the clone's functions read, not the source's.
        /// </summary>
        internal GrayScale( GrayScale _grayScale ) : this( _grayScale.M_GRAYSCALE )
        {
            M_GRAYSCALE = _grayScale.M_GRAYSCALE;
            m_nRedFactor = _grayScale.m_nRedFactor;
            m_nGreenFactor = _grayScale.m_nGreenFactor;
            m_nBlueFactor = _grayScale.m_nBlueFactor;
            m_nDivisor = _grayScale.m_nDivisor;
        }

        /// <summary>
        /// The mode is looked up on every Execute, so changing it between runs switches the
        /// conversion.
        /// </summary>
        public GRAYSCALE GrayScaleMode
        {
            get { return M_GRAYSCALE; }
            set { M_GRAYSCALE = value; }
        }

        public int RedFactor
        {
            get { return m_nRedFactor; }
            set { m_nRedFactor = value; }
        }

        public int GreenFactor
        {
            get { return m_nGreenFactor; }
            set { m_nGreenFactor = value; }
        }

        public int BlueFactor
        {
            get { return m_nBlueFactor; }
            set { m_nBlueFactor = value; }
        }

        public int Divisor
        {
            get { return m_nDivisor; }
            set { m_nDivisor = value; }
        }

        public override UnsafeBitmap Execute( UnsafeBitmap _bitmap )
        {
            ConvertToGrayScale( _bitmap );
            return _bitmap;
        }

        private void ConvertToGrayScale( UnsafeBitmap b )
        {
            // The enhanced model needs image-wide statistics, so it cannot use the per-pixel
            // delegate path.
            if ( M_GRAYSCALE == GRAYSCALE.ENHANCED_LIGHTNESS_MODEL )
            {
                EnhancedLightnessModel( b );
            }
            else
                GrayScaleConvert( b );
        }

        private unsafe void GrayScaleConvert( UnsafeBitmap _bitmap )
        {
            // The cast succeeds for every registered entry because each one is a GrayScaleCalc.
            GrayScaleCalc function = (GrayScaleCalc) m_aMode[M_GRAYSCALE];

            byte value;
            byte red;
            byte green;
            byte blue;

            System.Drawing.Imaging.BitmapData bitmapData = _bitmap.BitmapData;

            int stride = bitmapData.Stride;
            IntPtr Scan0 = bitmapData.Scan0;
            byte* p = (byte*) (void*) Scan0;

            // p is advanced by this amount after each row to reach the start of the next row;
            // nBytes steps over one pixel, so a fourth byte, if present, is left as it was.
            int nOffset = _bitmap.OffsetPointerIncrease;
            int nBytes = _bitmap.BytesPerPixelCount;

            for ( int y = 0; y < _bitmap.Height; ++y )
            {
                for ( int x = 0; x < _bitmap.Width; ++x )
                {
                    // Pixel bytes are in blue, green, red order.
                    blue = p[0];
                    green = p[1];
                    red = p[2];
                    // The byte cast drops the fraction; for example, pure red (255,0,0) in
                    // GrayScale1 gives 76.245, which becomes 76. Results outside 0–255, possible
                    // with custom factors or the infrared weights, are not clamped first.
                    value = (byte) function( red, green, blue );
                    p[2] = p[1] = p[0] = value;

                    p += nBytes;
                }
                p += nOffset;
            }
        }

        private static void EnhancedLightnessModel( UnsafeBitmap b )
        {
            // After sorting by luminance, the first and last entries give the darkest and lightest
            // values in the image.
            Statistics stat = new Statistics( b );
            stat.SortBy( PROCESSING_MODE.Luminance );

            UnsafeBitmap resultUnsafe = b;
            Single darkest = stat[0].Luminance;
            Single lightest = stat[stat.Count - 1].Luminance;

            Int32 height = resultUnsafe.Height;
            Int32 width = resultUnsafe.Width;
            for ( int i = 0; i < height; i++ )
            {
                for ( int j = 0; j < width; j++ )
                {
                    // The pixel's HSL brightness (0 to 1) places it linearly between darkest and
                    // lightest; for example, darkest 20, lightest 220 and brightness 0.5 give 120.
                    // Color.FromArgb throws if lumInt falls outside 0–255.
                    float newLuminance = darkest + ( lightest - darkest ) * resultUnsafe.GetPixel( j, i ).GetBrightness();
                    int lumInt = (int) newLuminance;
                    resultUnsafe.SetPixel( j, i, Color.FromArgb( lumInt, lumInt, lumInt ) );
                }
            }
        }

        private double GrayScale1( int _nRed, int _nGreen, int _nBlue )
        {
            // The Rec. 601 luma weights, which sum to 1, so white stays 255.
            return ( 0.299 * _nRed + 0.587 * _nGreen + 0.114 * _nBlue );
        }

        private double GrayScale2( int _nRed, int _nGreen, int _nBlue )
        {
            return ( 0.3 * _nRed + 0.59 * _nGreen + 0.11 * _nBlue );
        }

        private double GrayScaleMean( int _nRed, int _nGreen, int _nBlue )
        {
            // The sum is divided as an integer before it becomes a double, so the fraction is
            // lost: (1+1+2)/3 gives 1.
            return ( _nRed + _nGreen + _nBlue ) / 3;
        }


        private double GrayScaleMedian( int _nRed, int _nGreen, int _nBlue )
        {
            return ColorFunctions.Sort( Color.FromArgb( _nRed, _nGreen, _nBlue ), true ).G;
        }

        private double GrayScaleMaxChannel( int _nRed, int _nGreen, int _nBlue )
        {
            return ( Math.Max( _nRed, Math.Max( _nGreen, _nBlue ) ) );
        }

        private double GrayScaleMinChannel( int _nRed, int _nGreen, int _nBlue )
        {
            return ( Math.Min( _nRed, Math.Min( _nGreen, _nBlue ) ) );
        }

        private double GrayScaleBrightness( int _nRed, int _nGreen, int _nBlue )
        {
            // GetBrightness is HSL lightness, (max+min)/2 on a 0–1 scale; for example, (255,0,0)
            // gives 0.5, which scales to 127.5 and is stored as 127.
            return Color.FromArgb( _nRed, _nGreen, _nBlue ).GetBrightness() * 255f;
        }

        private double GrayScaleSaturation( int _nRed, int _nGreen, int _nBlue )
        {
            return Color.FromArgb( _nRed, _nGreen, _nBlue ).GetSaturation() * 255f;
        }

        private double GrayScaleRedChannel( int _nRed, int _nGreen, int _nBlue )
        {
            return _nRed;
        }

        private double GrayScaleGreenChannel( int _nRed, int _nGreen, int _nBlue )
        {
            return _nGreen;
        }

        private double GrayScaleBlueChannel( int _nRed, int _nGreen, int _nBlue )
        {
            return _nBlue;
        }

        private double GrayScaleHue( int _nRed, int _nGreen, int _nBlue )
        {
            // GetHue returns degrees in [0, 360), scaled here by 255/360.
            return Color.FromArgb( _nRed, _nGreen, _nBlue ).GetHue() * m_dHueFactor;
        }

        private double GrayScaleCustom( int _nRed, int _nGreen, int _nBlue )
        {
            // The double divisor keeps the fraction. With the default factors, (100,100,100) gives
            // (7700+15100+2800)/256 = 100.
            return ( ( _nRed * m_nRedFactor + _nGreen * m_nGreenFactor + _nBlue * m_nBlueFactor ) / (double) m_nDivisor );
        }

        private double GrayScaleOrangeFilter( int _nRed, int _nGreen, int _nBlue )
        {
            return ( ( _nRed * m_nRedFactor + _nGreen * m_nGreenFactor + _nBlue * m_nBlueFactor ) / (double) m_nDivisor );
        }

        private double GrayScaleRedFilter( int _nRed, int _nGreen, int _nBlue )
        {
            return ( ( _nRed * m_nRedFactor + _nGreen * m_nGreenFactor + _nBlue * m_nBlueFactor ) / (double) m_nDivisor );
        }

        private double GrayScaleBlueFilter( int _nRed, int _nGreen, int _nBlue )
        {
            return ( ( _nRed * m_nRedFactor + _nGreen * m_nGreenFactor + _nBlue * m_nBlueFactor ) / (double) m_nDivisor );
        }

        private double GrayScaleYellowFilter( int _nRed, int _nGreen, int _nBlue )
        {
            return ( ( _nRed * m_nRedFactor + _nGreen * m_nGreenFactor + _nBlue * m_nBlueFactor ) / (double) m_nDivisor );
        }

        private double GrayScaleGreenFilter( int _nRed, int _nGreen, int _nBlue )
        {
            return ( ( _nRed * m_nRedFactor + _nGreen * m_nGreenFactor + _nBlue * m_nBlueFactor ) / (double) m_nDivisor );
        }

        private double GrayScaleInfrareFilter( int _nRed, int _nGreen, int _nBlue )
        {
            // Negative red and blue weights and a doubled green weight. With the default factors,
            // pure red (255,0,0) gives about −53.7 and pure green about 300.8, both outside the
            // byte range.
            return ( ( _nRed * m_nRedFactor * -0.7 + _nGreen * m_nGreenFactor * 2 + _nBlue * m_nBlueFactor * -0.3 ) / m_nDivisor );
        }

        private double BT709( int _nRed, int _nGreen, int _nBlue )
        {
            // Weights close to the BT.709 luma coefficients, which give green more weight than
            // Rec. 601 does.
            return ( _nRed * 0.2125 + _nGreen * 0.7154 + _nBlue * 0.0721 );
        }

        private double RMY( int _nRed, int _nGreen, int _nBlue )
        {
            return ( _nRed * 0.5 + _nGreen * 0.419 + _nBlue * 0.081 );
        }

        private double Y( int _nRed, int _nGreen, int _nBlue )
        {
            return ( _nRed * 0.5 + _nGreen * 0.419 + _nBlue * 0.081 );
        }

        #region ICloneable Members

        public override object Clone()
        {
            return new GrayScale( this );
        }

        #endregion ICloneable Members
    }
}
