/*
 * Builds a macro filter from three steps added in this order: multiply, contrast, then inverse
 * multiply.
 */
namespace LowLevelGraphics.Filter
{
    public class FoggyPictureCorrection : MacroFilter
    {
        public FoggyPictureCorrection()
        {
            this.FilterList.Add(new Multiplizieren());
            this.FilterList.Add(new Contrast());
            this.FilterList.Add(new UmgekehrtMultiplizieren());
        }
    }
}
