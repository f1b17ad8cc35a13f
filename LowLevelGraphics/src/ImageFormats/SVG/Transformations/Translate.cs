/*
 * Translate transformation type for SVG that has no data, only a parameterless constructor.
 */
namespace LowLevelGraphics.ImageFormats.SVG.Transformations
{
    public class Translate
    {
        public Translate()
        {
        }
    }
}
