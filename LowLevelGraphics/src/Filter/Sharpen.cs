/*
 * Sharpens by building a 3x3 kernel and running it through Convolution3x3 on the bitmap in place.
 * The kernel has the weight at its centre, -2 at the four edge neighbours and 0 at the corners.
 */
namespace LowLevelGraphics.Filter
{
    public class Sharpen : BaseImageFilter
    {
        protected int m_nWeight = 11;
        /// <summary>
        /// One matrix per instance, reset with SetAll(0) at the start of every Execute so no
        /// earlier values survive.
        /// </summary>
        CConvMatrix matrix = new CConvMatrix();

        public Sharpen()
        {
            
        }

        public Sharpen( int _nWeight )
        {
            m_nWeight = _nWeight;
        }

        internal Sharpen( Sharpen _sharpen )
        {
            m_nWeight = _sharpen.m_nWeight;
        }


        public int Weight
        {
            get { return m_nWeight; }
            set { m_nWeight = value; }
        }


        public override UnsafeBitmap Execute( UnsafeBitmap _bitmap )
        {
            matrix.SetAll( 0 );
            matrix.Pixel = m_nWeight;
            matrix.TopMid = matrix.MidLeft = matrix.MidRight = matrix.BottomMid = -2;
            // Factor is the kernel sum, weight + 4 × (-2), so flat areas keep their level. The
            // default weight of 11 gives a divisor of 3, and a weight of 8 gives a factor of 0.
            matrix.Factor = m_nWeight - 8;

            var filter = new Convolution3x3( matrix );
            filter.Execute( _bitmap );
            return _bitmap;
        }

        public override object Clone()
        {
            return new Sharpen( this );
        }
    }
}
