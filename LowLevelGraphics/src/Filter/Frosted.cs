/*
 * Image filter with no processing of its own; Clone returns a new, unlinked instance.
 */
namespace LowLevelGraphics.Filter
{
    public class Frosted : BaseImageFilter
    {
        public Frosted(){}
        internal Frosted(Frosted _frosted){}
        public override object Clone()
        {
            return new Frosted(this);
        }
    }
}
