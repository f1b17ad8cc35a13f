/*
 * Keeps pixels judged to be skin and paints every other pixel with the background colour from the
 * base class. Execute first computes the image's mean and dispersion colours through
 * ColorFunctions, then visits every pixel with GetPixel, asks IsSkin, and writes the result back
 * with SetPixel. IsSkin reads the dispersion colour, so it depends on Execute having set it for
 * the current image. The threshold is the only setting.
 */
using System;
using System.Drawing;
using LowLevelGraphics.Histograms;

namespace LowLevelGraphics.Filter
{
    public class GaussianSkin : BaseForeBackgroundColorFilter
    {
        protected Color m_DispSample;
        protected Color m_MeanSample;
        protected Bitmap sampleImage;
        /// <summary>
        /// Upper bound for the summed scores in IsSkin; lower values make fewer pixels count as
        /// skin.
        /// </summary>
        protected double m_dThreshold = 0.5;

        public GaussianSkin() { }

        /// <summary>
        /// Only the threshold is copied; the mean and dispersion colours are recomputed from the
        /// image on each Execute.
        /// </summary>
        internal GaussianSkin( GaussianSkin _gaussianSkin )
        {
            m_dThreshold = _gaussianSkin.m_dThreshold;
        }

        public double Threshold
        {
            get { return m_dThreshold; }
            set { m_dThreshold = value; }
        }

        public override UnsafeBitmap Execute( UnsafeBitmap _bitmap )
        {
            // Both statistics are taken from the whole image before any pixel is changed, so the
            // loop below does not alter them.
            m_MeanSample = ColorFunctions.GetMeanValue( _bitmap );
            m_DispSample = ColorFunctions.GetDispersion( _bitmap );
            Color result = Color.Transparent;

            UnsafeBitmap b = _bitmap;
            int nHeight = b.Height;
            int nWidth = b.Width;

            for ( int y = 0; y < nHeight; y++ )
                for ( int x = 0; x < nWidth; x++ )
                {
                    Color p = _bitmap.GetPixel( x, y );

                    if ( IsSkin( p ) )
                    {
                        result = p;
                    }
                    else
                    {
                        result = m_ColorBackground;
                    }

                    _bitmap.SetPixel( x, y, result );
                }

            return _bitmap;
        }

        private bool IsSkin( Color color )
        {
            int red = m_DispSample.R;
            int green = m_DispSample.G;
            int blue = m_DispSample.B;

            // Each term has a Gaussian shape in the distance between the pixel channel and the
            // dispersion channel, with 256² as the fixed variance and a prefactor of 1 / (2π ·
            // d/255). If a dispersion channel is 0, the prefactor is 1/0.0 = +Infinity, the sum is
            // infinite, and no pixel passes the test.
            double otp1 = ( 1.0 / ( ( 2 * Math.PI ) * ( red / 255.0 ) ) ) * Math.Exp( -0.5 * ( Math.Pow( color.R - red, 2 ) / Math.Pow( 256, 2 ) ) );
            double otp2 = ( 1.0 / ( ( 2 * Math.PI ) * ( green / 255.0 ) ) ) * Math.Exp( -0.5 * ( Math.Pow( color.G - green, 2 ) / Math.Pow( 256, 2 ) ) );
            double otp3 = ( 1.0 / ( ( 2 * Math.PI ) * ( blue / 255.0 ) ) ) * Math.Exp( -0.5 * ( Math.Pow( color.B - blue, 2 ) / Math.Pow( 256, 2 ) ) );

            // A pixel counts as skin when the sum is below the threshold, so large scores mean
            // background.
            return ( otp1 + otp2 + otp3 ) < m_dThreshold;
        }

        #region ICloneable Members

        public override object Clone()
        {
            return new GaussianSkin( this );
        }

        #endregion ICloneable Members
    }
}
