/*
 * Color channel selector; values run blue 0, green 1, red 2, with All as 3.
 */
namespace ImageRecognition2.CustomControls
{
    public enum Channel { Red = 2, Green = 1, Blue = 0, All = 3}

}
