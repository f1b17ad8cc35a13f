/*
 * Blurs with Convolution3x3 using a kernel of ones with a chosen weight at the centre. The divisor
 * is weight + 8, the kernel sum, so the output is a weighted mean. The default weight of 1 gives a
 * plain 3x3 average divided by 9.
 */
namespace LowLevelGraphics.Filter
{
    public class Smooth : BaseImageFilter
    {
        protected int m_nWeight = 1;

        CConvMatrix matrix = new CConvMatrix();

        public Smooth()
        {
            // Sets the eight surrounding weights to 1 once; Execute only rewrites the centre and
            // Factor.
            matrix.SetAll( 1 );
            matrix.Pixel = m_nWeight;
            matrix.Factor = m_nWeight + 8;
        }

        /// <summary>
        /// this() runs first and builds the matrix with weight 1; the new weight reaches the matrix
        /// when Execute runs.
        /// </summary>
        public Smooth( int _nWeight )
            : this()
        {
            m_nWeight = _nWeight;
        }

        internal Smooth( Smooth _smooth )
            : this()
        {
            m_nWeight = _smooth.m_nWeight;
        }


        public int Weight
        {
            get { return m_nWeight; }
            set { m_nWeight = value; }
        }

        public override UnsafeBitmap Execute( UnsafeBitmap _bitmap )
        {
            // The weight is re-applied on every run so changes made through the Weight property
            // take effect.
            matrix.Pixel = m_nWeight;
            matrix.Factor = m_nWeight + 8;

            var filter = new Convolution3x3( matrix );
            filter.Execute( _bitmap );
            return _bitmap;
        }

        public override object Clone()
        {
            return new Smooth( this );
        }
    }
}
