/*
 * Stateless filter whose Clone returns a new default Chrome instance.
 */
namespace LowLevelGraphics.Filter
{
    public class Chrome : BaseImageFilter
    {
        public Chrome()
        {
        }

        public override object Clone()
        {
            return new Chrome();
        }
    }
}
