/*
 * Blurs a bitmap in place with one 3x3 convolution: Execute fills a kernel with 1 in the corners,
 * 2 on the edges and Weight in the centre, and passes it to Convolution3x3. Factor is Weight + 12,
 * the sum of all nine entries (4×1 + 4×2 + Weight), so a flat area keeps its value; with the
 * default weight 4 the divisor is 16.
 */
using System;

namespace LowLevelGraphics.Filter
{
    public class GaussianBlur : BaseImageFilter
    {
        protected int m_nWeight = 4;
        /// <summary>
        /// One kernel per instance, fully rewritten by every Execute call, so a changed Weight
        /// takes effect on the next run.
        /// </summary>
        private CConvMatrix matrix = new CConvMatrix();

        public GaussianBlur() { }

        public GaussianBlur( int _nWeight )
        {
            m_nWeight = _nWeight;
        }

        internal GaussianBlur( GaussianBlur _gaussianBlur )
        {
            m_nWeight = _gaussianBlur.m_nWeight;
        }

        public int Weight
        {
            get { return m_nWeight; }
            set { m_nWeight = value; }
        }

        public override UnsafeBitmap Execute( UnsafeBitmap _bitmap )
        {
            matrix.SetAll( 1 );
            matrix.Pixel = m_nWeight;
            matrix.MidLeft = matrix.MidRight = matrix.BottomMid = matrix.TopMid = 2;
            matrix.Factor = m_nWeight + 12;

            Convolution3x3 filter = new Convolution3x3( matrix );
            filter.Execute( _bitmap );

            return _bitmap;
        }

        #region ICloneable Members

        public override object Clone()
        {
            return new GaussianBlur( this );
        }

        #endregion ICloneable Members
    }
}
