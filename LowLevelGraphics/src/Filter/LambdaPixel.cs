namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// The pixel a GreaterPixelDelegate maps to a Color; nothing creates one yet.
    /// </summary>
    public class LambdaPixel
    {
        public LambdaPixel()
        {
        }
    }
}
