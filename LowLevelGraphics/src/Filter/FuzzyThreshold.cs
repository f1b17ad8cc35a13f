/*
 * A threshold filter that adds nothing to its base class; Clone returns a new instance with
 * default settings.
 */
namespace LowLevelGraphics.Filter
{
    public class FuzzyThreshold : BaseForeBackgroundColorFilter
    {
        public FuzzyThreshold()
        {
        }

        public override object Clone()
        {
            return new FuzzyThreshold();
        }
    }
}
