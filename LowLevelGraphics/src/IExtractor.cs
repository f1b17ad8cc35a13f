namespace LowLevelGraphics
{
    /// <summary>
    /// Marks classes that extract objects from a picture (ObjectExtractor).
    /// </summary>
    public interface IExtractor
    {
    }
}
