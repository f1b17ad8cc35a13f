/*
 * Internal class with only an empty parameterless constructor; it holds no state and defines no
 * operations.
 */
using UPixel = LowLevelGraphics.Pixel;
using LowLevelGraphics.Extensions;
using LowLevelGraphics.Histograms;
using LowLevelGraphics.ColorSpaces;


namespace LowLevelGraphics.Filter.Frequency
{
    internal class BlindDeconvolution
    {
        public BlindDeconvolution()
        {

        }
    }
}
