namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Common base of the threshold filters (Threshold2, Threshold3, Threshold4): each paints a
    /// pixel in the foreground or the background colour of BaseForeBackgroundColorFilter.
    /// </summary>
    public abstract class Threshold : BaseForeBackgroundColorFilter
    {
    }
}
