/*
 * Declares a filter whose only members are its constructors and Clone; Execute is not overridden,
 * so running it uses BaseImageFilter's implementation.
 */
namespace LowLevelGraphics.Filter
{
    public class HistogramTemplateMatching : BaseImageFilter
    {

        public HistogramTemplateMatching()
        {
        }

        internal HistogramTemplateMatching(HistogramTemplateMatching _histogramTemplateMatching)
        {

        }

        public override object Clone()
        {
            return new HistogramTemplateMatching(this);
        }
    }
}
