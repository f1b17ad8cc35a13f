/*
 * Smooths a bitmap in place with one 3x3 convolution: 2 on the edges, 1 in the corners and Width
 * in the centre, applied by Convolution3x3. Factor is Width + 12, the sum of the nine entries (4×2
 * + 4×1 + Width), so flat regions keep their brightness; with the default 8 the divisor is 20.
 * Offset is set to 0, so no constant is added after the division.
 */
using System;

namespace LowLevelGraphics.Filter
{
    public class GaussianSmooth : BaseImageFilter
    {
        protected int m_nWidth = 8;
        /// <summary>
        /// Reused kernel that Execute refills completely on each call.
        /// </summary>
        private CConvMatrix sharpMask = new CConvMatrix();

        public GaussianSmooth() { }

        public GaussianSmooth( int _nWidth )
        {
            m_nWidth = _nWidth;
        }

        internal GaussianSmooth( GaussianSmooth _guassianSmooth )
        {
            m_nWidth = _guassianSmooth.m_nWidth;
        }

        public int Width
        {
            get { return m_nWidth; }
            set { m_nWidth = value; }
        }

        public override UnsafeBitmap Execute( UnsafeBitmap _bitmap )
        {
            sharpMask.SetAll( 2 );
            sharpMask.Pixel = m_nWidth;
            sharpMask.Factor = m_nWidth + 12;
            sharpMask.Offset = 0;
            sharpMask.BottomLeft = 1;
            sharpMask.BottomRight = 1;
            sharpMask.TopLeft = 1;
            sharpMask.TopRight = 1;

            Convolution3x3 filter = new Convolution3x3( sharpMask );
            filter.Execute( _bitmap );

            return _bitmap;
        }

        #region ICloneable Members

        public override object Clone()
        {
            return new GaussianSmooth( this );
        }

        #endregion ICloneable Members
    }
}
